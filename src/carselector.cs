/*
 * Garage screen logic: each load method shows one car model, hides the others, shows that car's
 * lock panel when its PlayerPrefs unlock flag is 0, stores the choice in the static carselected
 * and refreshes the price and cash texts through updatecash. The stored PlayerPrefs "highscore"
 * value serves as the spendable balance, and the three _Lock methods spend it to set a car's flag
 * to 1. gamemanager reads carselected when the gameplay scene starts to pick which car to spawn.
 */
using UnityEngine;
using UnityEngine.UI;


public class carselector : MonoBehaviour {
	public GameObject pickup;
	public GameObject pikup;
	public GameObject compact;
	public GameObject hybrid;
	public GameObject buy;


	public Text carpricetext;
	public Text Totalcash;
	public Text Totalcash1;
	public Text Totalcash2;
	/// <summary>
	/// Indexed by carselected minus one (0 compact, 1 hybrid, 2 pikup, 3 pickup), so it needs at
	/// least four entries.
	/// </summary>
	public string[] carprices;
	public string lesscash;
	public Text lesscashmessage;
	public GameObject lesscashshowmessage;

	public GameObject hybirdpanel;
	public GameObject pickpanel;
	public GameObject jeeppanel;
	public GameObject lockedbtn;

    /// <summary>
    /// Static so the choice outlives the scene load; gamemanager spawns compact for 1, hybrid for
    /// 2, pikup for 3 and pickup for 4.
    /// </summary>
    public static int carselected=1;
	// Use this for initialization
	void Start () 
	{
		carselected=1;
		updatecash (carselected - 1);
	}
	

	public void  loadpickup()
	{
		pickup.gameObject.SetActive (true);
		pikup.gameObject.SetActive (false);
		compact.gameObject.SetActive (false);
		hybrid.gameObject.SetActive (false);

		Totalcash.gameObject.SetActive (true);

		// GetInt returns 0 for a missing key, so a car counts as locked until its flag has been
		// set to 1.
		if (PlayerPrefs.GetInt ("JEEP") == 0) {
			jeeppanel.gameObject.SetActive (true);
			lockedbtn.gameObject.SetActive (true);
		} else {
			lockedbtn.gameObject.SetActive (false);
			Totalcash.gameObject.SetActive (false);

		}
		hybirdpanel.gameObject.SetActive (false);
		pickpanel.gameObject.SetActive (false);
		carselected = 4;
		updatecash (3);
	}




	public void loadpikup()
	{
		pikup.gameObject.SetActive (true);
		pickup.gameObject.SetActive (false);
		compact.gameObject.SetActive (false);
		hybrid.gameObject.SetActive (false);

		if (PlayerPrefs.GetInt ("PICKUP") == 0) {
			pickpanel.gameObject.SetActive (true);
			lockedbtn.gameObject.SetActive (true);
			Totalcash.gameObject.SetActive (true);
			Totalcash1.gameObject.SetActive (false);
			Totalcash2.gameObject.SetActive (true);
		} else {
			lockedbtn.gameObject.SetActive (false);
		}
		jeeppanel.gameObject.SetActive (false);
		hybirdpanel.gameObject.SetActive (false);
		carselected = 3;
		updatecash (2);
	}



	public void loadcompact()
	{
		compact.gameObject.SetActive (true);
		hybrid.gameObject.SetActive (false);
		pickup.gameObject.SetActive (false);
		pikup.gameObject.SetActive (false);
		jeeppanel.gameObject.SetActive (false);
		hybirdpanel.gameObject.SetActive (false);
		pickpanel.gameObject.SetActive (false);
		lockedbtn.gameObject.SetActive (false);
		Totalcash.gameObject.SetActive (false);
		Totalcash1.gameObject.SetActive (false);
		Totalcash2.gameObject.SetActive (false);
		carselected = 1;
		updatecash (0);

	}



	public void loadhybrid()
	{
		hybrid.gameObject.SetActive (true);
		pickup.gameObject.SetActive (false);
		pikup.gameObject.SetActive (false);
		compact.gameObject.SetActive (false);
		if (PlayerPrefs.GetInt ("HYBIRD") == 0) {
			hybirdpanel.gameObject.SetActive (true);
			lockedbtn.gameObject.SetActive (true);
			Totalcash.gameObject.SetActive (true);
			Totalcash1.gameObject.SetActive (true);
			Totalcash2.gameObject.SetActive (true);

		} else {
			lockedbtn.gameObject.SetActive (false);
		}
		jeeppanel.gameObject.SetActive (false);
		pickpanel.gameObject.SetActive (false);
		carselected = 2;
		updatecash (1);

    }

	public void Buy(string Car)
	{
		switch(Car)
		{

		case "BC1":
			{
			}break;

		}
	}


	public void updatecash(int veh)
	{


		// Example: veh 2 shows carprices[2] and then checks the key "highscore2"; an unset key
		// reads 0, so buy is shown.
		carpricetext.text = carprices [veh];
		Totalcash.text = PlayerPrefs.GetInt ("highscore").ToString ();
		Totalcash1.text = PlayerPrefs.GetInt ("highscore").ToString ();
		Totalcash2.text = PlayerPrefs.GetInt ("highscore").ToString ();

		if (PlayerPrefs.GetInt ("highscore" + veh.ToString ()) == 0) 
		{
			buy.SetActive (true);

		}
		else
		{
			buy.SetActive (false);



		}

	}

	public void Hybird_Lock()
	{
		// Example: a balance of 350 becomes 50 and HYBIRD is set to 1, while with 250 nothing
		// changes; PICKUP_Lock and JEEP_Lock follow the same pattern at 400 and 500.
		if(PlayerPrefs.GetInt("highscore") >=300)
		{
			PlayerPrefs.SetInt("highscore",((PlayerPrefs.GetInt("highscore"))-(300)));
			hybirdpanel.gameObject.SetActive (false);

			// Setting the flag is what keeps the car unlocked on later visits, since the load
			// methods test it.
			PlayerPrefs.SetInt ("HYBIRD", 1);
			lockedbtn.gameObject.SetActive (false);
			Totalcash.gameObject.SetActive (false);
		}


	}

	public void PICKUP_Lock()
	{
		if(PlayerPrefs.GetInt("highscore") >=400)
		{
			PlayerPrefs.SetInt("highscore",((PlayerPrefs.GetInt("highscore"))-(400)));
			pickpanel.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("PICKUP", 1);
			lockedbtn.gameObject.SetActive (false);
			Totalcash.gameObject.SetActive (false);
		}
		
		
	}
	public void JEEP_Lock()
	{
		if(PlayerPrefs.GetInt("highscore") >=500)
		{
			PlayerPrefs.SetInt("highscore",((PlayerPrefs.GetInt("highscore"))-(500)));
			jeeppanel.gameObject.SetActive (false);

			PlayerPrefs.SetInt ("JEEP", 1);
			lockedbtn.gameObject.SetActive (false);
			Totalcash.gameObject.SetActive (false);
		}
		
		
	}

}
