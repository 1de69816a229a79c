using UnityEngine;

public class gunrotate : MonoBehaviour {
	public Transform target;
	public GameObject gpanel;
	// Use this for initialization
	void Start () {
		transform.LookAt (target);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Deactivates gpanel every frame, so it never stays visible while this object is active.
		gpanel.SetActive (false);
		transform.LookAt (target);
	
	}
}
