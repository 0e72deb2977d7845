using UnityEngine;

public class lookat : MonoBehaviour {
	public Transform target;
	
	void Start () {
	
	}
	
	void Update () {

		transform.LookAt (target);

			}
}
