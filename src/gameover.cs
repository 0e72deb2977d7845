using UnityEngine;

public class gameover : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		
		if (col.gameObject.tag == "Terrain")
		{
			GameObject.Find ("gamemanager").GetComponent<gamemanager> ().panel = "gameoverpanel";
		}
	}
}
