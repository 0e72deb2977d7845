// Stand-in for the Google Analytics plug-in: there is no analytics service here, so it prints each
// screen name that is logged. Its object in a scene sets instance, as the plug-in's does.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	public GoogleAnalytics() { instance = this; }

	public void LogScreen(string title)
	{
		print("Analytics: screen " + title);
	}
}
