/*
 * Main menu controller built on the same pattern: buttons only assign the panel string, and Update
 * shows the one matching object among the five panels and the cars object, also setting audio
 * volume and time scale for some states. Start marks the three cars locked on the first launch.
 * circle, free and check store the play mode in the static mode and load the gameplay scene, where
 * gamemanager reads it.
 */
using UnityEngine;

public class menumanager : MonoBehaviour {
	
	
	public GameObject settingpanel;
	public GameObject menupanel;
	public GameObject escapepanel;
	public GameObject loadingpanel;
	public GameObject enviromentpanel;
	public string panel;

	/// <summary>
	/// Static so it survives the scene load: 0 from free, 1 from circle, 2 from check.
	/// </summary>
	public static int mode=0;
	
	
	public GameObject cars;




	void Start () 
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		panel = "menupanel";

		// playcount defaults to 0, so this runs once; afterwards the car flags keep whatever the
		// garage set.
		if( PlayerPrefs.GetInt("playcount",0)==0)
		{
			PlayerPrefs.SetInt ("HYBIRD", 0);
			PlayerPrefs.SetInt ("PICKUP", 0);
			PlayerPrefs.SetInt ("JEEP", 0);
			PlayerPrefs.SetInt("playcount",1);
		}
		       
	
	}
	
	void Update () 
	{

		// Escape only leads to the quit prompt from the main menu; held down, it just reassigns
		// the same value.
		if(Input.GetKey(KeyCode.Escape))
		{
			if(panel=="menupanel")
			{
				panel="escapepanel";
			}
		}
		
		// Each case activates exactly one of the six objects and deactivates the rest; an
		// unmatched value changes nothing.
		switch(panel)
		{
		case "settingpanel":
			
			AudioListener.volume = 1.0f;
			
			settingpanel.gameObject.SetActive(true);	
			menupanel.gameObject.SetActive(false);
			escapepanel.gameObject.SetActive(false);
			loadingpanel.gameObject.SetActive(false);
			enviromentpanel.gameObject.SetActive(false);
			cars.gameObject.SetActive(false);
			break;
			
			
		case "menupanel":
			// Time.timeScale carries over between scenes, so this undoes a pause or game over left
			// from gameplay.
			Time.timeScale = 1;
			AudioListener.volume = 1;
			settingpanel.gameObject.SetActive(false);
			menupanel.gameObject.SetActive(true);
			escapepanel.gameObject.SetActive(false);
			loadingpanel.gameObject.SetActive(false);
			enviromentpanel.gameObject.SetActive(false);
			cars.gameObject.SetActive(false);
			break;
			
		case "escapepanel":
			
			AudioListener.volume = 0;
			settingpanel.gameObject.SetActive(false);
			menupanel.gameObject.SetActive(false);
			escapepanel.gameObject.SetActive(true);
			loadingpanel.gameObject.SetActive(false);
			enviromentpanel.gameObject.SetActive(false);
			cars.gameObject.SetActive(false);
			break;
			
		case "loadingpanel":
			
			AudioListener.volume = 0;
			settingpanel.gameObject.SetActive(false);
			menupanel.gameObject.SetActive(false);
			escapepanel.gameObject.SetActive(false);
			loadingpanel.gameObject.SetActive(true);
			enviromentpanel.gameObject.SetActive(false);
			cars.gameObject.SetActive(false);
			break;
			
			
			
		case "enviromentpanel":
			
			AudioListener.volume = 1;
			settingpanel.gameObject.SetActive(false);
			menupanel.gameObject.SetActive(false);
			escapepanel.gameObject.SetActive(false);
			loadingpanel.gameObject.SetActive(false);
			enviromentpanel.gameObject.SetActive(true);
			cars.gameObject.SetActive(false);
			break;
			
			
		case "cars":
			
			Time.timeScale = 1;
			settingpanel.gameObject.SetActive(false);
			menupanel.gameObject.SetActive(false);
			escapepanel.gameObject.SetActive(false);
			loadingpanel.gameObject.SetActive(false);
			enviromentpanel.gameObject.SetActive(false);
			cars.gameObject.SetActive(true);
			break;
			
			
		}
	}
	
	public void drive()
	{
		panel = "enviromentpanel";
	}
	
	
	public void back()
	{
		panel = "menupanel";
	}
	
	public void setting()
	{
		panel = "settingpanel";
	}
	

	public void no()
	{

			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);	

		// The ad is shown first either way; the menu returns only if the quit prompt is currently
		// open.
		if(escapepanel.gameObject.activeSelf)
		{
			panel="menupanel";
		}
	}
	public void yes()
	{
		Application.Quit();
	}
	
	public void circle()
	{
		// mode must be set before the scene loads, because gamemanager reads it in Start.
		mode = 1;
		panel = "loadingpanel";
		Application.LoadLevel("gameplay");
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	public void menu()
	{
		Application.LoadLevel("Menu");
	}
	
	public void free()
	{
		mode = 0;
		panel = "loadingpanel";
		Application.LoadLevel("gameplay");
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	public void check()
	{
		mode = 2;
		panel = "loadingpanel";
		Application.LoadLevel("gameplay");
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	/// <summary>
	/// Same as drive.
	/// </summary>
	public void go()
	{
		panel = "enviromentpanel";
	}
	public void garage()
	{
	
		panel = "cars";
	}

	public void rateus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=com.examplestudio.desertdrift.free");	
		
	}
	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");		
	}
	
	
}
