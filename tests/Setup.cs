using Xunit;

// The scripts share statics (PlayerPrefs, Time, their own), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
