/*
 * Shows SideCamera while this trigger overlaps a collider tagged Terrain, and hides it again on
 * exit.
 */
using UnityEngine;

public class detect : MonoBehaviour {
	public GameObject SideCamera;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider collid)
	{
		// The tag is compared exactly, so colliders with any other tag are ignored.
		if (collid.gameObject.tag == "Terrain")
		{
			SideCamera.gameObject.SetActive(true);
			print ("ahahahahahah");
			
		}
	}
	
	/// <summary>
	/// Exit turns the camera off again.
	/// </summary>
	void OnTriggerExit(Collider collid)
	{
		if (collid.gameObject.tag == "Terrain")
		{
			SideCamera.gameObject.SetActive(false);
			print ("kkkkkkkkk");
			
		}
	}

}
