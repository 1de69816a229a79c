/*
 * Drives the level-select scene. Start uses the saved "levels" count to decide which mission
 * buttons can be clicked. When the static mood1 flag is set, Start also jumps straight to the next
 * level with a camera focus tween, a highlight and the briefing text. A button calls
 * levelselectingButton, which stores the chosen level in GameScene_controller.levelplaying and
 * fills the briefing for the current mode; moveforward then opens the loading scene, which reads
 * that level. The cash label and the rewarded-ad handlers both use the "cash" PlayerPrefs key, in
 * the same way as the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Level_selection_controller : MonoBehaviour {
	/// <summary>
	/// buttonshine, button_shine_effect and missionbutton are indexed together from 0 to 9, and
	/// index i stands for level i+1; each array needs at least ten entries or the loops below
	/// throw.
	/// </summary>
	public GameObject[] buttonshine;
	public GameObject[] button_shine_effect;
	/// <summary>
	/// Mode read by levelselectingButton. Start resets it to "eventmode", the only value whose case
	/// fills the briefing texts.
	/// </summary>
	public static string modetobePlayed;
	public Text missiondescription;
	public Text missiontask;
	public GameObject[] missionbutton;
	public AudioSource RogerThat;
	public AudioSource levlelclickmusic;
	public Text missionsummary;
	/// <summary>
	/// Static flags shared across scenes. MainMenue_contoller.Start clears both, and only mood1 is
	/// read here.
	/// </summary>
	public static bool mood1;
	public static bool mood2;

	private bool noads;
	public GameObject cameraanimation;
	public GameObject animationback;
	public GameObject nextlevelselecttrue;
	public GameObject adspanel;
	public GameObject noadsavailable;
	public Text coins;
	// Use this for initialization
	void Start () {
		admob.Admob.Instance().removeBanner ("defaultBanner");
		Time.timeScale = 1;
		// Set before the branches below because they call levelselectingButton, whose switch would
		// otherwise match no case and leave the briefing unchanged.
		modetobePlayed = "eventmode";
		// With mood1 set, a saved count n from 1 to 9 selects level n+1. For example, n = 3 sets
		// levelplaying to 4, restarts tween "4.1", highlights button index 3 and loads the level 4
		// briefing. A count of 0 or above 9 falls through to the final branch.
		if (PlayerPrefs.GetInt ("levels") == 1 && mood1==true) {
			GameScene_controller.levelplaying=2;
			// Every branch repeats this same sequence with only the level number, tween id and
			// indices changed.
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("2.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (1);
			levelselectingButton (2);
		} else if (PlayerPrefs.GetInt ("levels") == 2 && mood1==true) {
			GameScene_controller.levelplaying=3;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("3.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (2);
			levelselectingButton (3);
		} else if (PlayerPrefs.GetInt ("levels") == 3 && mood1==true) {
			GameScene_controller.levelplaying=4;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("4.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (3);
			levelselectingButton (4);
		} else if (PlayerPrefs.GetInt ("levels") == 4 && mood1==true) {
			GameScene_controller.levelplaying=5;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("5.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (4);
			levelselectingButton (5);
		} else if (PlayerPrefs.GetInt ("levels") == 5 && mood1==true) {
			GameScene_controller.levelplaying=6;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("6.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (5);
			levelselectingButton (6);
		} else if (PlayerPrefs.GetInt ("levels") == 6 && mood1==true) {
			GameScene_controller.levelplaying=7;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("7.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (6);
			levelselectingButton (7);
		}
		else if (PlayerPrefs.GetInt ("levels") == 7 && mood1==true) {
			GameScene_controller.levelplaying=8;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("8.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (7);
			levelselectingButton (8);
		}
		else if (PlayerPrefs.GetInt ("levels") == 8  && mood1==true) {
			GameScene_controller.levelplaying=9;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("9.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (8);
			levelselectingButton (9);
		}
		else if (PlayerPrefs.GetInt ("levels") == 9  && mood1==true) {
			GameScene_controller.levelplaying=10;
			cameraanimation.GetComponent<Animator> ().SetTrigger ("focusin");
			cameraanimation.GetComponent<DG.Tweening.DOTweenAnimation> ().DORestartById ("10.1");
			animationback.SetActive (true);
			nextlevelselecttrue.SetActive(true);
			leveldisplay (9);
			levelselectingButton (10);
		}
		else if (MainMenue_contoller.Mode_Selected == 1) {
			for (int i = 0; i <= 9; i++) {
				missionbutton [i].SetActive (true);
			}
		}

		for (int i = 0; i <= 9; i++) {

			// Runs after whichever branch was taken. Button i is clickable when the count is at
			// least i, so a count of 0 enables only the first button and a count of 3 enables the
			// first four.
			if (PlayerPrefs.GetInt ("levels") >= i) {
				missionbutton [i].GetComponent<Button> ().interactable = true;	
			} else {
				missionbutton [i].GetComponent<Button> ().interactable = false;	

			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Re-read every frame, so ad rewards written to "cash" show up without any other call.
		coins.text = PlayerPrefs.GetInt ("cash").ToString();
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape, which is also the Android back key in Unity, returns to the main menu.
			SceneManager.LoadScene ("mainmenue");
		}
	}
	/// <summary>
	/// In mode 1, shows and highlights only the button whose index equals levelSelected and hides
	/// the rest; a value outside 0..9 hides all ten. Outside mode 1 it does nothing.
	/// </summary>
	public void leveldisplay(int levelSelected){
		if (MainMenue_contoller.Mode_Selected == 1) {

			for (int i = 0; i <= 9; i++) {
				if (levelSelected == i) {
					buttonshine [i].SetActive (true);
					button_shine_effect [i].SetActive (true);
					missionbutton [i].SetActive (true);
				} else {
					buttonshine [i].SetActive (false);
					button_shine_effect [i].SetActive (false);
					missionbutton [i].SetActive (false);
				}
			}
		}
	}
	/// <summary>
	/// Reverses leveldisplay in mode 1 by showing all ten buttons again and turning every highlight
	/// off.
	/// </summary>
	public void backtoCenter(){
		if (MainMenue_contoller.Mode_Selected == 1) {

			for (int i = 0; i <= 9; i++) {
				missionbutton [i].SetActive (true);
				buttonshine [i].SetActive (false);
				button_shine_effect [i].SetActive (false);
			}
		}
	}
	public void back(){
		SceneManager.LoadScene ("mainmenue");
	}
	/// <summary>
	/// Expects levelselectingButton to have run first. The loading scene goes back to the main menu
	/// instead of the game when levelplaying is 0.
	/// </summary>
	public void moveforward(){
		
			RogerThat.Play ();
		StartCoroutine (nextisloading());
	
	}

	/// <summary>
	/// Any value other than "eventmode" still lets levelselectingButton set the level and play its
	/// sound, but the briefing texts are left as they were.
	/// </summary>
	public void mode(string modetype){
		modetobePlayed = modetype;
	}
	public void levelselectingButton(int level){
		// Stored before the switch, so the loading scene receives the level even when no briefing
		// case matches; levels outside 1..10 leave the texts unchanged.
		GameScene_controller.levelplaying = level;
		levlelclickmusic.Play ();
		switch (modetobePlayed) {
		case "eventmode":

			if (GameScene_controller.levelplaying == 1) {

				// Each level sets three texts: the full briefing, the target to shoot and a short
				// title. The color tags are Unity UI rich text.
				missiondescription.text = "Mr. Smith is being found guilty of <color=yellow>massacring the innocent citizens</color>. Our Snipers team has confirmed his position and locked. Don’t let him flee! Engage him now.";
				missiontask.text = "Kill the man in yellow shirt";
				missionsummary.text = "assassin the target";

			} else if (GameScene_controller.levelplaying == 2) {
				missiondescription.text = "Classified information of military has been compromised by a city mob. <color=yellow>There is potential threat of leakage of various kind of information</color>. Snipe him down before this mob flee with all the secret documents";
				missiontask.text = "Kill the man with backpack";
				missionsummary.text = "snipe him down now";
			}
			else if (GameScene_controller.levelplaying == 3) {
				missiondescription.text = "<color=yellow>Remote bomb is being planted in the city hospitals</color>. Innocent lives are compromised by this monster. Capture or snipe him down before he activates the bomb.";
				missiontask.text = "Kill the man with mobile in the hand and wearing yellow cap";
				missionsummary.text = "toss off the man with trigger";
			}
			else if (GameScene_controller.levelplaying == 4) {
				missiondescription.text = "Mr. Andy has turned his duty down by playing double agent game. We are being informed <color=yellow>our future strategies are compromised now</color>. Our route time has confirmed and locked his location. Go get him before he gets out of hand.";
				missiontask.text = "Kill the man with red brief case";
				missionsummary.text = "Information breach";
			}
			else if (GameScene_controller.levelplaying == 5) {
				missiondescription.text = "Underworld don conducted the meeting of mobsters. Now the mobs are heading home. <color=yellow>Take it as opportunity to wipe them out before they hit their homes.</color>";
				missiontask.text = "Kill the man being drop off from the car";
				missionsummary.text = "Golden Opporrtunity";
			}
			else if (GameScene_controller.levelplaying == 6) {
				missiondescription.text = "Hi, chief! We are being informed a mob got the civilian as hostage. Hostage’s life is in danger. <color=yellow>Launch the ‘shoot on sight’ mission to save the life of hostage.</color>.";
				missiontask.text = "Kill the man holding the women hostage";
				missionsummary.text = "Saving a life";
			}
			else if (GameScene_controller.levelplaying == 7) {
				missiondescription.text = " Man in jacket is on rush! We are told his identity as suicide-bomber.<color=yellow> He’s heading the nearby shopping-mall opening. Engage him before the explode himself around the people.</color>";
				missiontask.text = "Kill the sucide bomber";
				missionsummary.text = "shoot down the bomber";
			}
			else if (GameScene_controller.levelplaying == 8) {
				missiondescription.text = "a killer is trying to kill an eye witness of an important case <color=yellow>kill him before he kill thse eyewitness </color>.";
				missiontask.text = "kill the man chasing the witness with gun in his hand.";
				missionsummary.text = "eye witness";
			}
			else if (GameScene_controller.levelplaying == 9) {
				missiondescription.text = "one of our police officer is mistaken and wrongly delivering the intelligence secrets.take out the gangster receiving the breifcase.<color=yellow> Dont worry police officer will be brought to justice later on</color>";
				missiontask.text = "kill the man receiving the briefcase";
				missionsummary.text = "Justice served";
			}
			else if (GameScene_controller.levelplaying == 10) {
				missiondescription.text = "A boss of a notorious gang has been identified on the streets. We have identified his position.<color=yellow>kill him before he flee from your sight.</color>";
				missiontask.text = "kill the man with black breifcase";
				missionsummary.text = "Killing the boss";
			}
			break;
		}
	}
	IEnumerator nextisloading(){
		// The one-second wait lets RogerThat play before LoadScene replaces this scene and the
		// AudioSource with it.
		yield return new WaitForSeconds (1f);

		SceneManager.LoadScene ("loading");
	}
	/// <summary>
	/// adspanel_open shows the ad offer; the ad code below calls noads_available to swap it for the
	/// no-ads panel and noads_available_close to hide both.
	/// </summary>
	public void adspanel_open(){
		adspanel.SetActive (true);
	}	
	public void noads_available(){
		adspanel.SetActive (false);
		noadsavailable.SetActive (true);
	}
	public void noads_available_close(){
		adspanel.SetActive (false);
		noadsavailable.SetActive (false);
	}
	// ADS
 
	void AdCallbackHandler(ShowResult result){
		// Result handler for Unity Ads shows started by ViewAd. A finished video adds 500 to
		// "cash" and closes both panels, a skipped one changes nothing, and a failed one switches
		// to the no-ads panel.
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
	// ADS CLOSED
	public void ViewAd(string zone){
		// The argument is overwritten, so every caller gets the "rewardedVideo" placement
		// regardless of what it passes.
		zone = "rewardedVideo";
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;
		// Unity Ads is tried first, and it is the only path whose reward waits for
		// AdCallbackHandler.
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}

		else if (admob.Admob.Instance().isRewardedVideoReady ()) {
			// On this path the 500 is credited and the panels closed straight after the show
			// request, not when the video ends.
			admob.Admob.Instance ().showRewardedVideo ();
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			noads_available_close ();
		} 

	
		else {
			// When neither network has a video ready, the no-ads panel replaces the offer panel.
			noads = true;
			noads_available ();
		}
	}
}
