// Stand-in for the AdMob ad plug-in: there is no ad network here, so it prints when an
// interstitial is loaded and when one is shown, and shows only a loaded one.
using System;

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd();
	bool loaded;

	public static AdmobAd Instance() { return instance; }

	// The plug-in's flag has no use here.
	public void LoadInterstitialAd(bool flag)
	{
		loaded = true;
		Console.WriteLine("AdMob: interstitial loaded");
	}

	public void ShowInterstitialAd()
	{
		if (!loaded) return;
		loaded = false;
		Console.WriteLine("AdMob: interstitial shown");
	}
}
