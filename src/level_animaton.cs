using UnityEngine;

public class level_animaton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// These trigger names must match parameters on this object's Animator.
	/// </summary>
	public void focusIN(){
		gameObject.GetComponent<Animator> ().SetTrigger ("focusin");
	}
	public void focusout(){
		gameObject.GetComponent<Animator> ().SetTrigger ("focusout");
	}

}
