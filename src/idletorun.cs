/*
 * Reacts each frame to GunHanddle.Gunshoot by changing this character's spline speed and animator
 * according to its tag. sahi_hit, sahi_hit2 and audiancerunagain are static, so setting them
 * affects every instance, and each instance's Start resets them.
 */
using UnityEngine;

public class idletorun : MonoBehaviour {

	public RuntimeAnimatorController run ;
	public RuntimeAnimatorController  jo_chl_rahithi ;
	public RuntimeAnimatorController  bombtrigering;
	public static bool sahi_hit;
	public static bool sahi_hit2;
	public static bool audiancerunagain ;
	
	void Start () {
		sahi_hit = false;
		sahi_hit2 = false;
		audiancerunagain = false;
	}
	
	// Update is called once per frame
	void Update () {

		// A shot with neither hit flag set makes the character run at speed 2. The blocks after
		// this chain run in the same frame and can override its result.
		if (GunHanddle.Gunshoot == true && sahi_hit == false && sahi_hit2 == false ) {
			gameObject.GetComponent<SWS.splineMove>().ChangeSpeed (2.0f);
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
			
		} else if (GunHanddle.Gunshoot == true && sahi_hit == true && gameObject.tag == "Enemy" && detectingcollisions.level3explosion == false) {
			gameObject.GetComponent<SWS.splineMove>().ChangeSpeed (0.0f);
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = jo_chl_rahithi;
		} else if(GunHanddle.Gunshoot == true && sahi_hit2 == true && gameObject.tag == "Civilian"){
			gameObject.GetComponent<SWS.splineMove>().ChangeSpeed (0.0f);
		}
		
		
		// A Civilian with sahi_hit set is slowed to 0.001 and its Animator is disabled;
		// audiancerunagain, checked next, turns it back on at speed 2, so it wins when both hold.
		if (GunHanddle.Gunshoot == true && sahi_hit == true && gameObject.tag == "Civilian" ) {
			gameObject.GetComponent<SWS.splineMove>().ChangeSpeed (0.001f);
			gameObject.GetComponent<Animator> ().enabled =false;
		} 
		if (audiancerunagain == true && gameObject.tag == "Civilian") {
			gameObject.GetComponent<Animator>().enabled =   true;
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
			gameObject.GetComponent<SWS.splineMove>().ChangeSpeed (2.0f);
		}
		// Checked last, so for an Enemy it overrides earlier settings in that frame, stopping it
		// and switching to bombtrigering.
		if (detectingcollisions.level3explosion == true && gameObject.tag == "Enemy") {
			gameObject.GetComponent<SWS.splineMove>().ChangeSpeed (0.0f);
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = bombtrigering;	
			
		}
		
		
	}
}
