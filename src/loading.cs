/*
 * Holds the loading screen for three seconds. If an AdMob interstitial is ready, it shows it and
 * requests another. It then opens the main menu when GameScene_controller.levelplaying is 0;
 * otherwise it waits two more seconds and opens the game scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		StartCoroutine (loading_wait());
		admob.Admob.Instance().loadInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public IEnumerator loading_wait(){
		yield return new WaitForSeconds (3f);
		if(admob.Admob.Instance().isInterstitialReady ()){
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
			if (GameScene_controller.levelplaying == 0) {
				SceneManager.LoadScene ("mainmenue");
			} else {
				yield return new WaitForSeconds (2f);
				SceneManager.LoadScene ("gamescene");
			}
		}
		else if (GameScene_controller.levelplaying == 0) {
			SceneManager.LoadScene ("mainmenue");
		} else {
			yield return new WaitForSeconds (2f);
			SceneManager.LoadScene ("gamescene");
		}
	}
}
