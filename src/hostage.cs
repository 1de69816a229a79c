/*
 * Runs a hostage scene through three static flags. Start clears them and starts a 10 second timer,
 * and Update swaps animators and enables spline movement each frame that a flag is true.
 */
using UnityEngine;
using System.Collections;

public class hostage : MonoBehaviour {

	public static bool bachi_chal_pari = false;
	public static bool maar_do_bachi = false;
	public RuntimeAnimatorController walk;
	public RuntimeAnimatorController death;
	public GameObject muzzleflash;
	public GameObject muzzleflash1;
	public GameObject muzzleflash2;
	public GameObject adio;
	public GameObject bnda;
	public GameObject adio1;
	public GameObject adio2;
	public static bool bnda_bhag_jay=false;
	// Use this for initialization
	void Start () {
		bachi_chal_pari = false;
		 maar_do_bachi = false;
		bnda_bhag_jay = false;
		StartCoroutine (hostage_lifetime ());
	}

	/// <summary>
	/// If, after 10 seconds, the level is neither complete nor has Hit_Body.hostage_stage_control
	/// set, the run fails. The flashes and sounds then play in sequence over 3 seconds, and
	/// maar_do_bachi and bnda_bhag_jay become true.
	/// </summary>
	public IEnumerator hostage_lifetime(){
		yield return new WaitForSeconds (10);
		if(GameScene_controller.complete == false && Hit_Body.hostage_stage_control == false){
			GameScene_controller.death = true;
			muzzleflash.SetActive (true);
			adio.SetActive (true);
			maar_do_bachi = true;
			bnda_bhag_jay = true;

			yield return new WaitForSeconds (1.0f);
			muzzleflash.SetActive (false);
			muzzleflash1.SetActive (true);
			muzzleflash2.SetActive (true);
			adio1.SetActive (true);
			adio2.SetActive (true);
			yield return new WaitForSeconds (2.0f);
			adio1.SetActive (false);
			adio2.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
	
		// maar_do_bachi is checked after bachi_chal_pari, so when both are true the death
		// controller is the one left assigned.
		if(bachi_chal_pari == true){
			gameObject.GetComponent<SWS.splineMove> ().enabled = true;
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = walk;
		}
		if (maar_do_bachi == true) {
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = death;
		}
		if (bnda_bhag_jay == true) {
			bnda.GetComponent<SWS.splineMove> ().enabled =true;
			bnda.GetComponent<Animator> ().runtimeAnimatorController = walk;
		}

	}
}
