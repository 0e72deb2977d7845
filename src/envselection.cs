/*
 * Toggles the Rings object for the chosen mode: shown only by loadcirclemode, hidden by
 * loadcheckpoints and loadfreemode.
 */
using UnityEngine;

public class envselection : MonoBehaviour {
	public GameObject checpoints;
	public GameObject freemode;
	public GameObject Rings;
    public int envmentselected;
	public static int enviroment;


	void Start () {
	
	}

	public void loadcheckpoints()
	{
	 Rings.gameObject.SetActive(false);
	
	}
	public void loadcirclemode()
	{
    
	Rings.gameObject.SetActive(true);
	}
	public void loadfreemode()
	{
    
		Rings.gameObject.SetActive(false);

	}
}
