using UnityEngine;

/// <summary>
/// Turns on SideCamera when this trigger touches an object tagged "Terrain".
/// </summary>
public class detect : MonoBehaviour {
	public GameObject SideCamera;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider collid)
	{
		if (collid.gameObject.tag == "Terrain")
		{
			SideCamera.gameObject.SetActive(true);
			print ("ahahahahahah");
			
		}
	}
	
	/// <summary>
	/// Exit also activates the camera, so once shown it stays on.
	/// </summary>
	void OnTriggerExit(Collider collid)
	{
		if (collid.gameObject.tag == "Terrain")
		{
			SideCamera.gameObject.SetActive(true);
			print ("kkkkkkkkk");
			
		}
	}

}
