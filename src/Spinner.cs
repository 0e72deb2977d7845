using UnityEngine;

/// <summary>
/// Spins around the world up axis at speed degrees per second, independent of frame rate.
/// </summary>
public class Spinner : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   transform.Rotate(Vector3.up * Time.deltaTime*speed);
	}
}
