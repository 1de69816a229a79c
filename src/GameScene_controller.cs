/*
 * Runs one sniper level in event mode. Awake picks the gun and scope sprite from the saved playGun
 * index, then uses the static levelplaying number to set the skybox, turn on that level's objects,
 * place the sniper and fill the mission texts. Other scripts end a run by setting the static
 * complete or death flags. Update watches those flags and, latched by completefailbool, starts
 * only one of the complete or fail coroutines per scene load. Completion, failure and pause each
 * count calls on AdsConditionScript.instance and try an interstitial on every second call, while
 * buttons call the remaining public methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using admob;
using Heyzap;

public class GameScene_controller : MonoBehaviour {

	bool noads = false;
	public GameObject NO_Ads;

	/// <summary>
	/// Static so that other scripts can end the run from outside this object; Awake resets both
	/// because static values outlive a scene reload.
	/// </summary>
	public static bool death;
	public static bool complete;
	public GameObject completepanel;
	public GameObject levelfailpanel;
	public GameObject scope;
	public GameObject zoomooos;
	public GameObject scrooool;
	/// <summary>
	/// Read by Awake and pausetext, which only act on values 1 to 10; any other value activates no
	/// level objects and leaves the texts as they are in the scene. backtomain sets it to 0.
	/// </summary>
	public static int levelplaying;

	public GameObject levelexplosion3;
	/// <summary>
	/// levelofevets, block and sniperposition are indexed by levelplaying minus one, so they need
	/// at least ten entries for level 10.
	/// </summary>
	public GameObject[] levelofevets;
	public GameObject sniperplayer;
	public GameObject[] sniperposition;
	public GameObject[] block;
	public Text missiontask;
	/// <summary>
	/// Skybox materials, chosen per level by index 0, 1 or 2.
	/// </summary>
	public Material[] asmaaan;
	/// <summary>
	/// guntobeused and scopeofsniper are indexed by the saved playGun value, from 0 to 3.
	/// </summary>
	public GameObject[] guntobeused;
	public Sprite[] scopeofsniper;
	public GameObject headshoot;
	/// <summary>
	/// One-shot request: Update clears it and switches headshoot off then on, so the object is
	/// enabled again even if it was already active.
	/// </summary>
	public static bool headshotcontroling;
	public static int headshotscore;
	public static int enemykilled;
	public int levelbonus;
	public int totalbonus;
	public GameObject statspanel;
	public GameObject  controls;

	public Text heads;
	public Text enes;
	public Text lebou;
	public Text totalbon;
	public GameObject paneleffect;

	/// <summary>
	/// Latches once the first outcome starts, so Update never starts both nexttocomplete and
	/// faildelay in one scene load.
	/// </summary>
	bool completefailbool = false;
	public GameObject level7enemy;
	public GameObject level7explosion;
	public GameObject coinsound;
	public GameObject pausepanel;
	public GameObject settingpanel;

	public Text missiondescription;
	public GameObject hitbnda;
	public GameObject missioncompleteesound;
	public GameObject missionfailSound;

	public GameObject doubleyour_reward;
	public GameObject adspanel;
	public GameObject noadsavailable;
	public GameObject pause_top_bar;

	public Text coins;
	public Text missiontaskondisplay;
	public Text coins2;
	public Text motivationquote;



	/// <summary>
	/// Removes any leftover banner, forces event mode and zeroes the per-run statics before
	/// pausetext reads levelplaying.
	/// </summary>
	void Awake(){

		Admob.Instance ().removeBanner ("defaultBanner");

		MainMenue_contoller. Mode_Selected = 0;
		Level_selection_controller.modetobePlayed = "eventmode";


		headshotscore = 0;
		enemykilled = 0;
		headshotcontroling = false;
		pausetext ();

		complete = false;
		death = false;

		// Only playGun values 0 to 3 activate a gun; any other stored value leaves every gun
		// inactive and the scope sprite unchanged. GetInt returns 0 for a missing key, so a fresh
		// install uses gun 0.
		if (PlayerPrefs.GetInt ("playGun") == 0) {
			guntobeused [0].SetActive (true);
			scope.GetComponent<Image> ().sprite = scopeofsniper [0];
			

		} else if (PlayerPrefs.GetInt ("playGun") == 1) {			
			guntobeused [1].SetActive (true);
			scope.GetComponent<Image> ().sprite = scopeofsniper [1];
			

		
		} else if (PlayerPrefs.GetInt ("playGun") == 2) {			
			guntobeused [2].SetActive (true);
			scope.GetComponent<Image> ().sprite = scopeofsniper [2];
			

		} else if (PlayerPrefs.GetInt ("playGun") == 3) {			
			guntobeused [3].SetActive (true);
			scope.GetComponent<Image> ().sprite = scopeofsniper [3];
			
	}




	



	// modetobePlayed was set to eventmode at the top of Awake, so this branch is taken whenever
	// Awake runs.
	if (Level_selection_controller.modetobePlayed == "eventmode") {

			

			// Level n uses index n-1 in each level array; for example, level 4 activates
			// levelofevets[3] and block[3] and moves the sniper to sniperposition[3]. The skybox
			// index is chosen separately: 1 for levels 4 and 6, 2 for level 8, and 0 for the rest.
			if (levelplaying == 1) {
			motivationquote.text = "That's  Great !";
			RenderSettings.skybox = asmaaan [0];
			levelofevets [0].SetActive (true);
			block [0].SetActive (true);
			missiontaskondisplay.text = "yellow shirt";
			



			// Copying both position and rotation from the marker sets where the player stands and
			// which way it faces.
			sniperplayer.transform.position = sniperposition [0].transform.position;
			sniperplayer.transform.rotation = sniperposition [0].transform.rotation;
		} else if (levelplaying == 2) {
			motivationquote.text = "Good  job !";
			RenderSettings.skybox = asmaaan [0];
			missiontaskondisplay.text = "man with backpack";
			levelofevets [1].SetActive (true);
			block [1].SetActive (true);
			sniperplayer.transform.position = sniperposition [1].transform.position;
			sniperplayer.transform.rotation = sniperposition [1].transform.rotation;
		} else if (levelplaying == 3) {
			motivationquote.text = "Good  Work !";
			RenderSettings.skybox = asmaaan [0];
			missiontaskondisplay.text = "yellow cap guy";
			levelofevets [2].SetActive (true);
			block [2].SetActive (true);
				
			sniperplayer.transform.position = sniperposition [2].transform.position;
			sniperplayer.transform.rotation = sniperposition [2].transform.rotation;
		} else if (levelplaying == 4) {
			motivationquote.text = "Great  Work !";
			RenderSettings.skybox = asmaaan [1];
			missiontaskondisplay.text = " red briefcase";

			levelofevets [3].SetActive (true);
			block [3].SetActive (true);
			sniperplayer.transform.position = sniperposition [3].transform.position;
			sniperplayer.transform.rotation = sniperposition [3].transform.rotation;
		} else if (levelplaying == 5) {
			motivationquote.text = "Fantastic !";
			RenderSettings.skybox = asmaaan [0];
			missiontaskondisplay.text = " man being drop off";
			levelofevets [4].SetActive (true);
			block [4].SetActive (true);
			sniperplayer.transform.position = sniperposition [4].transform.position;
			sniperplayer.transform.rotation = sniperposition [4].transform.rotation;
		} else if (levelplaying == 6) {
			motivationquote.text = "you  hit  target !";
			RenderSettings.skybox = asmaaan [1];
			missiontaskondisplay.text = " hostage killer";
			levelofevets [5].SetActive (true);
			block [5].SetActive (true);
			sniperplayer.transform.position = sniperposition [5].transform.position;
			sniperplayer.transform.rotation = sniperposition [5].transform.rotation;
		} else if (levelplaying == 7) {
			motivationquote.text = "profesional  as  usual !";
			// Only level 7 starts a 20 second timer, which fails the run unless complete is set
			// first.
			StartCoroutine (level7Edelay ());
			RenderSettings.skybox = asmaaan [0];
				missiontaskondisplay.text = " sucide  jacket man ";
			levelofevets [6].SetActive (true);
			block [6].SetActive (true);
			sniperplayer.transform.position = sniperposition [6].transform.position;
			sniperplayer.transform.rotation = sniperposition [6].transform.rotation;
		} else if (levelplaying == 8) {
			motivationquote.text = "tremendus job !";
			RenderSettings.skybox = asmaaan [2];
			missiontaskondisplay.text = "running gun holder.";
			levelofevets [7].SetActive (true);
			block [7].SetActive (true);
			sniperplayer.transform.position = sniperposition [7].transform.position;
			sniperplayer.transform.rotation = sniperposition [7].transform.rotation;
		} else if (levelplaying == 9) {
			motivationquote.text = "marvolus !";
			RenderSettings.skybox = asmaaan [0];
			missiontaskondisplay.text = "briefcase reciever";
			levelofevets [8].SetActive (true);
			block [8].SetActive (true);
			sniperplayer.transform.position = sniperposition [8].transform.position;
			sniperplayer.transform.rotation = sniperposition [8].transform.rotation;
		} else if (levelplaying == 10) {
			motivationquote.text = "incredible !";
			RenderSettings.skybox = asmaaan [0];
			missiontaskondisplay.text = "black breifcase";
			levelofevets [9].SetActive (true);
			block [9].SetActive (true);
			sniperplayer.transform.position = sniperposition [9].transform.position;
			sniperplayer.transform.rotation = sniperposition [9].transform.rotation;
		}
		}

	

}



	/// <summary>
	/// Refreshes both coin labels from saved cash every frame, then turns the static flags into
	/// one-time reactions.
	/// </summary>
	void Update(){	
		coins.text = PlayerPrefs.GetInt ("cash").ToString();
		coins2.text = PlayerPrefs.GetInt ("cash").ToString();
		// complete is checked before death, so if both become true in the same frame the success
		// path runs and the latch blocks the fail path.
		if (complete == true && completefailbool == false) {
			hitbnda.SetActive (true);
			missioncompleteesound.SetActive (true);
			completefailbool = true;
			controls.SetActive (false);
			StartCoroutine (nexttocomplete ());

		}
		if (death == true && completefailbool == false) {
			completefailbool = true;
			scope.SetActive (false);
			controls.SetActive (false);
			missionfailSound.SetActive (true);
			StartCoroutine (faildelay ());
		}
		// While level3explosion stays true, this runs every frame. It shows the explosion only if
		// the level is not complete, and it sets death, which the latch ignores once an outcome
		// has started.
		if (detectingcollisions.level3explosion == true) {
			if (complete == false) {
				levelexplosion3.SetActive (true);
			}
			death = true;
		}
		if (headshotcontroling == true) {
			headshotcontroling = false;
			headshoot.SetActive (false);
			headshoot.SetActive (true);
		}
	
}

	/// <summary>
	/// Sets timeScale back to 1 because pause sets it to 0, and that global value survives a scene
	/// load.
	/// </summary>
	public void restart(){
		Admob.Instance ().removeBanner ("defaultBanner");
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	/// <summary>
	/// Also clears levelplaying before returning to the mainmenue scene.
	/// </summary>
	public void backtomain(){
		Admob.Instance ().removeBanner ("defaultBanner");
		Time.timeScale = 1;
		levelplaying = 0;
		SceneManager.LoadScene("mainmenue");
	}


	/// <summary>
	/// Started by nexttocomplete. It hides the scope controls and shows headshots, kills and a
	/// fixed 200 bonus, then adds their sum to saved cash; for example, 2 headshots and 3 kills
	/// give 2 + 3 + 200 = 205.
	/// </summary>
	public IEnumerator statsdelay(){
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.3f);
		scope.SetActive (false);
		zoomooos.SetActive (false);
		scrooool.SetActive (false);

		heads.text = headshotscore.ToString();
		enes.text = enemykilled.ToString();
		lebou.text = "200";
		totalbonus = headshotscore + enemykilled +200;
		totalbon.text  = totalbonus.ToString();
			statspanel.SetActive (true);
		PlayerPrefs.SetInt ("cash",PlayerPrefs.GetInt ("cash") + totalbonus);
		Admob.Instance ().removeBanner ("defaultBanner");
		// On the second completion it tries Unity Ads, then Heyzap, then AdMob, and shows at most
		// one. The counter is reset to 0 whether or not any ad was ready.
		AdsConditionScript.instance.completeCounter++;
		if (AdsConditionScript.instance.completeCounter == 2) {
			
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (HZInterstitialAd.IsAvailable()) {
				HZInterstitialAd.Show ();
				// Fetch after Show requests the next Heyzap interstitial, and loadInterstitial
				// does the same for AdMob.
				HZInterstitialAd.Fetch ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
				Admob.Instance ().loadInterstitial ();

			}
			AdsConditionScript.instance.completeCounter = 0;
	
		}


	}
	/// <summary>
	/// Sequence after a successful shot: the scope controls are hidden at once, the complete panel
	/// appears after 4 seconds, and 4 seconds later the panel closes and statsdelay starts.
	/// </summary>
	public IEnumerator nexttocomplete(){
		Time.timeScale = 1;
		scope.SetActive (false);
		zoomooos.SetActive (false);
		scrooool.SetActive (false);
		yield return new WaitForSeconds (4);
		coinsound.GetComponent <AudioSource> ().enabled = false;
		paneleffect.SetActive (true);
		completepanel.SetActive (true);

		yield return new WaitForSeconds (4);
		// The saved levels value moves up by one only when the finished level is above it. For
		// example, levels 3 with levelplaying 4 becomes 4, while replaying level 2 leaves it at 3.
		if (levelplaying > PlayerPrefs.GetInt ("levels")) {
			PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels") + 1);
		
		}
		MainMenue_contoller. Mode_Selected = 1;
		Level_selection_controller.mood1 = true;
		paneleffect.SetActive (false);
		completepanel.SetActive (false);
		StartCoroutine (statsdelay ());


	}
	/// <summary>
	/// After 4 seconds it hides the player, shows the fail panel and a bottom-centre banner, and on
	/// every second failure tries an interstitial. Here Heyzap is tried before Unity Ads, and the
	/// counter resets before the attempt.
	/// </summary>
	public IEnumerator faildelay(){
		Time.timeScale = 1;
		yield return new WaitForSeconds (4);
		sniperplayer.SetActive (false);
		paneleffect.SetActive (true);
		levelfailpanel.SetActive (true);
		Admob.Instance ().removeBanner ("defaultBanner");
		AdsConditionScript.instance.failCounter++;
		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
		if (AdsConditionScript.instance.failCounter == 2) {
			AdsConditionScript.instance.failCounter = 0;
			if (HZInterstitialAd.IsAvailable ()) {
				HZInterstitialAd.Show ();
				HZInterstitialAd.Fetch ();
			} else if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
				Admob.Instance ().loadInterstitial ();

			}
		}


	}

	public IEnumerator level7Edelay(){
		yield return new WaitForSeconds (20);
		// complete is checked only once, at the 20 second mark. If it is still false, death is set
		// and the enemy is swapped for the explosion.
		if (complete == false) {
			death = true;
			level7enemy.SetActive (false);
			level7explosion.SetActive (true);
		}

	}
	/// <summary>
	/// With timeScale at 0, WaitForSeconds timers such as level7Edelay stop, because they run on
	/// scaled time. The pause counter then follows the same every-second-call interstitial pattern
	/// as completion.
	/// </summary>
	public void pause(){


		Time.timeScale = 0;
		pausepanel.SetActive (true);
		pause_top_bar.SetActive (true);
		controls.SetActive (false);
		Admob.Instance ().removeBanner ("defaultBanner");

		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		AdsConditionScript.instance.pauseCounter++;
		if (AdsConditionScript.instance.pauseCounter == 2) {
	
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (HZInterstitialAd.IsAvailable()) {
				HZInterstitialAd.Show ();
				HZInterstitialAd.Fetch ();
			} else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
				Admob.Instance ().loadInterstitial ();

			}
			AdsConditionScript.instance.pauseCounter = 0;
		}

	}
	/// <summary>
	/// Also reactivates sniperplayer, which faildelay deactivates.
	/// </summary>
	public void resume(){
		Admob.Instance ().removeBanner ("defaultBanner");

		Time.timeScale = 1;
		pausepanel.SetActive (false);
		pause_top_bar.SetActive (false);
		sniperplayer.SetActive (true);
		controls.SetActive (true);
	}


	/// <summary>
	/// Removes the banner while settings are open; settingback puts the bottom-left banner back,
	/// matching pause.
	/// </summary>
	public void settingopen(){
		Admob.Instance ().removeBanner ("defaultBanner");
		pausepanel.SetActive (false);
		settingpanel.SetActive (true);
	
	}
	public void settingback(){
		Admob.Instance ().removeBanner ("defaultBanner");
		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		pausepanel.SetActive (true);
		settingpanel.SetActive (false);

	}
	/// <summary>
	/// Fills the briefing and the task line for levels 1 to 10; the short on-screen label is set
	/// separately in Awake.
	/// </summary>
	public void pausetext(){
		if (Level_selection_controller.modetobePlayed == "eventmode") {
			
			
			if (levelplaying == 1) {
				missiondescription.text = "Mr. Smith is being found guilty of <color=yellow>massacring the innocent citizens</color>. Our Snipers team has confirmed his position and locked. Don’t let him flee! Engage him now.";
				missiontask.text = "Kill the man in yellow shirt";
			} else if (levelplaying == 2) {
				missiondescription.text = "Classified information of military has been compromised by a city mob. <color=yellow>There is potential threat of leakage of various kind of information</color>. Snipe him down before this mob flee with all the secret documents";
				missiontask.text = "Kill the man with backpack";
			} else if (levelplaying == 3) {
				missiondescription.text = "<color=yellow>Remote bomb is being planted in the city hospitals</color>. Innocent lives are compromised by this monster. Capture or snipe him down before he activates the bomb.";
				missiontask.text = "Kill the man with mobile in the hand and wearing yellow cap";
			} else if (levelplaying == 4) {
				missiondescription.text = "Mr. Andy has turned his duty down by playing double agent game. We are being informed <color=yellow>our future strategies are compromised now</color>. Our route time has confirmed and locked his location. Go get him before he gets out of hand.";
				missiontask.text = "Kill the man with red brief case";
			} else if (levelplaying == 5) {
				missiondescription.text = "Underworld don conducted the meeting of mobsters. Now the mobs are heading home. <color=yellow>Take it as opportunity to wipe them out before they hit their homes.</color>";
				missiontask.text = "Kill the man being drop off from the car";
			} else if (levelplaying == 6) {
				missiondescription.text = "Hi, chief! We are being informed a mob got the civilian as hostage. Hostage’s life is in danger. <color=yellow>Launch the ‘shoot on sight’ mission to save the life of hostage.</color>.";
				missiontask.text = "Kill the man holding the women hostage";
			} else if (levelplaying == 7) {
				missiondescription.text = " Man in jacket is on rush! We are told his identity as suicide-bomber.<color=yellow> He’s heading the nearby shopping-mall opening. Engage him before the explode himself around the people.</color>";
				missiontask.text = "Kill the sucide bomber";
			} else if (levelplaying == 8) {
				missiondescription.text = "a killer is trying to kill an eye witness of an important case <color=yellow>kill him before he kill thse eyewitness </color>.";
				missiontask.text = "kill the man chasing the witness with gun in his hand.";
			} else if (levelplaying == 9) {
				missiondescription.text = "one of our police officer is mistaken and wrongly delivering the intelligence secrets.take out the gangster receiving the breifcase.<color=yellow> Dont worry police officer will be brought to justice later on</color>";
				missiontask.text = "kill the man receiving the briefcase ";
			} else if (levelplaying == 10) {
				missiondescription.text = "A boss of a notorious gang has been identified on the streets. We have identified his position.<color=yellow>kill him before he flee from your sight.</color>";
				missiontask.text = "kill the man with black briefcase";
			}
		}

	}

	public void adspanel_open(){
		
		adspanel.SetActive (true);
	}
	/// <summary>
	/// Swaps the reward offer panel for the not-available notice.
	/// </summary>
	public void noads_available(){
		adspanel.SetActive (false);
		noadsavailable.SetActive (true);
	}
	public void noads_available_close(){
		adspanel.SetActive (false);
		noadsavailable.SetActive (false);
	}

	/// <summary>
	/// Unity Ads result callback set up by ViewAd. Only Finished pays 500 cash and closes both
	/// panels; Skipped pays nothing and leaves the panels open, and Failed shows the not-available
	/// notice.
	/// </summary>
	void AdCallbackHandler(ShowResult result){
		switch (result) {

		case ShowResult.Finished:

			Debug.Log ("Ad Finished. Rewarding player...");
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			noads_available_close ();
			break;

		case ShowResult.Skipped:
			Debug.Log ("Ad Skipped");
			break;


		case ShowResult.Failed:
			Debug.Log ("Ad failed");
			noads_available ();

			break;

		}
	}



	/// <summary>
	/// The zone argument is overwritten with rewardedVideo, so the caller's value has no effect.
	/// Unity Ads pays through AdCallbackHandler, while the AdMob branch adds 500 cash right after
	/// calling showRewardedVideo rather than in a callback.
	/// </summary>
	public void ViewAd(string zone){
		zone = "rewardedVideo";
		ShowOptions options = new ShowOptions {
			resultCallback = AdCallbackHandler
		};

		if (Advertisement.IsReady (zone)) {
			Advertisement.Show (zone, options);
		} else if (Admob.Instance ().isRewardedVideoReady ()) {
			Admob.Instance ().showRewardedVideo ();
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			noads_available_close ();

		} else {
			noads = true;
			noads_available ();
		}
	}
	/// <summary>
	/// Hides NO_Ads after 1.5 seconds of scaled time.
	/// </summary>
	IEnumerator NOT_Availabale(){
		yield return new WaitForSeconds (1.5f);
		NO_Ads.SetActive (false);
	}

	/// <summary>
	/// rate_us, More_by_us and privacy_policy each open a fixed web page in the external browser.
	/// </summary>
	public void rate_us(){
		Application.OpenURL ("https://store.example/apps/details?id=com.example.sniper");
	}
	public void More_by_us(){
		Application.OpenURL ("https://store.example/apps/developer?id=Example+Studio");
	}
	public void privacy_policy(){
		Application.OpenURL ("https://studio.example/privacy-policy/");
	}



	/// <summary>
	/// Loads the level_selection scene by name, so that scene must be in the build settings.
	/// </summary>
	public void next()
	{
		SceneManager.LoadScene ("level_selection");
	}
}
