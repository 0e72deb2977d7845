/*
 * Runs a gameplay session: Start spawns the car matching carselector.carselected at startpoint and
 * shows the objects for menumanager.mode, then Update counts a 200-second timer down, tracks score
 * against the stored high score and applies the state named in the panel string. Buttons, the
 * gameover trigger and the timer change only that string, and Update turns it into time scale,
 * audio volume and panel visibility each frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class gamemanager : MonoBehaviour {
	public GameObject gamepanel;
	public GameObject pausepanel;
	public GameObject gameoverpanel;
	public GameObject levelcompletepanel;
	public string panel;

	public Text timertext;
	public  static float timer=0;
	public static bool timestarted;
	public static int mode;


	public static int score;
	public Text highscoretext;
	public Text scoretext;
	public static int Highscore;
	

	public Text scorecount;
	public static int highscorecounting;
	public GameObject circle;
	public GameObject chechpoint;
	public GameObject Arrow;
	public GameObject Arrow1;
	public GameObject pickup;
	public GameObject hybrid;
	public GameObject compact;
	public GameObject pikup;
	public GameObject startpoint;
	public bool togle;
	


	
	void Start () {
		// Lets the game-over branch in Update show its interstitial ad only once per scene load.
		togle = true;
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("gameplay");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
			print(carselector.carselected);
			panel = "gamepanel";
			// Values 1 to 4 match carselector's load methods; any other value spawns no car.
			if(carselector.carselected == 3)
			{
				Instantiate(pikup,startpoint.transform.position,startpoint.transform.rotation);
			}
			else if(carselector.carselected == 4)
			{
				Instantiate(pickup,startpoint.transform.position,startpoint.transform.rotation);
			}
			else if(carselector.carselected == 1)
			{
				Instantiate(compact,startpoint.transform.position,startpoint.transform.rotation);
			}
			else if(carselector.carselected == 2)
			{
				Instantiate(hybrid,startpoint.transform.position,startpoint.transform.rotation);
			}

		
		PlayerPrefs.GetInt("scorepref");
		score=PlayerPrefs.GetInt("scorepref");
		
		panel="gamepanel";
		score = 0;
		// Same key carselector spends as its balance; defaults to 0 when unset.
		Highscore = PlayerPrefs.GetInt("highscore",0);
		// Every mode starts the timer at 200 seconds; mode 1 shows circle and Arrow1, mode 2 shows
		// chechpoint and Arrow, and mode 0 hides all four.
		if (menumanager.mode == 0 ) 
		{
			timer=200;
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			circle.SetActive (false);
			chechpoint.SetActive (false);
			Arrow.gameObject.SetActive (false);
			Arrow1.gameObject.SetActive (false);
					} 
		else if (menumanager.mode == 1 )
		{
			timer=200;
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			circle.gameObject.SetActive (true);
			chechpoint.gameObject.SetActive (false);
			Arrow1.gameObject.SetActive (true);
			Arrow.gameObject.SetActive (false);
			
		} 
		else if (menumanager.mode == 2 )
		{
			timer=200;
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			circle.gameObject.SetActive (false);

			chechpoint.gameObject.SetActive (true);
			Arrow.gameObject.SetActive (true);
			Arrow1.gameObject.SetActive (false);
		}
				
		
	}
	
	void Update () 
	{
		PlayerPrefs.SetInt("scorepref",score);
		scoretext.text ="   " + score;
		highscoretext.text = "    " + Highscore;
		// Example: stored 120 and score 130 makes Highscore 130 and saves it at once.
		if (score > Highscore)
		{
			
			Highscore = score;
			PlayerPrefs.SetInt("highscore", Highscore);
			
		}
	
// Decrements only while above 1; while timeScale is 0, deltaTime is 0, so pausing freezes the
// countdown.
if(timer>1)
		timer-=Time.deltaTime;
		
		// Example: timer 125.4 gives mins 2 and secs 5.4, displayed as 2:5 without zero padding.
		float mins = Mathf.Floor(timer/60);
		float secs = timer%60; 
		timertext.text = (mins + ":" +Mathf.RoundToInt(secs));
		
		// Reapplied every frame; a panel value matching no case, such as the one free sets, leaves
		// the last state in place.
		switch(panel)
		{
			
		case "gamepanel":
			
			Time.timeScale = 1;
			AudioListener.volume = 1;
			
			gamepanel.gameObject.SetActive(true);
			pausepanel.gameObject.SetActive(false);
			gameoverpanel.gameObject.SetActive(false);
			levelcompletepanel.gameObject.SetActive(false);
			break;
		case "pausepanel":
			
			Time.timeScale = 0;
			AudioListener.volume = 0;
			gamepanel.gameObject.SetActive(false);
			pausepanel.gameObject.SetActive(true);
			gameoverpanel.gameObject.SetActive(false);
			levelcompletepanel.gameObject.SetActive(false);
			break;
			
		case "gameoverpanel":
			if(togle)
			{
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().LoadInterstitialAd(true);
				togle = false;
			}
			AudioListener.volume = 0;
			Time.timeScale = 0;
			gamepanel.gameObject.SetActive(false);
			pausepanel.gameObject.SetActive(false);
			
			gameoverpanel.gameObject.SetActive(true);
			levelcompletepanel.gameObject.SetActive(false);
			break;
			
			
		case "levelcompletepanel":
			
			Time.timeScale = 0;
			AudioListener.volume = 0;
			// Level complete keeps the game panel visible underneath its own panel.
			gamepanel.gameObject.SetActive(true);
			pausepanel.gameObject.SetActive(false);
			gameoverpanel.gameObject.SetActive(false);
			levelcompletepanel.gameObject.SetActive(true);
			break;
			
		}
	
		// Once the step that crosses 1 lands below it, this requests game over every frame; Find
		// needs a scene object named gamemanager.
		if (timer < 1) 
		{
			GameObject.Find ("gamemanager").GetComponent<gamemanager>().panel ="gameoverpanel";
		}
	}
	
	public void pause()
	{
		{
			panel = "pausepanel";

			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
	}
	public void menu()
	{
		Application.LoadLevel("Menu");
	}
	public void restart()
	{
		// Reloads the current scene, so Start runs again, resetting score and togle and restarting
		// the timer.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void next()
	{
	}
	
	
	public void resume()
	{
		
		panel = "gamepanel";
	}
	
	public void free()
	{
		
		panel = "gameplay";
	}
	/// <summary>
	/// This and the next three methods only open fixed store pages.
	/// </summary>
	public void rateus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=com.examplestudio.desertdrift.free");	
		
	}
	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");		
	}
	
	public void tanker()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.tanker.truck");		
		
	}
	
	public void eagle()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.sniper.hunting");		
		
	}
}
