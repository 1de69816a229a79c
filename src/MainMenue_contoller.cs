/*
 * Runs the main menu. Start clears the level-select jump flags, initializes the AdMob, Unity Ads
 * and Heyzap SDKs and shows a bottom-left AdMob banner. The buttons open panels, change scenes and
 * offer rewarded videos worth 500 "cash". Mode_Selected is kept statically for the level-select
 * scene, which shows all mission buttons only when it is 1. The banner is removed before the
 * settings panel, the quit panel or level select, and shown again when those panels close.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenue_contoller : MonoBehaviour {
	private bool noads;
	public GameObject NO_Ads;
	public GameObject Setting_panel;
	public GameObject quitpanel;
	public Text coins;
	/// <summary>
	/// Static so it survives the scene change; Level_selection_controller reads it in Start,
	/// leveldisplay and backtoCenter.
	/// </summary>
	public static int Mode_Selected;
	public GameObject adspanel;
	public GameObject noadsavailable;
	public void mode_Selections(int mode){
		Mode_Selected = mode;
	}
	// Use this for initialization
	void Start () {
		// Clearing mood1 makes level select's Start skip its jump-to-next-level branches until the
		// flag is set again.
		Level_selection_controller.mood1 = false;
		Level_selection_controller.mood2 = false;
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID","YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadRewardedVideo("YOUR_ADMOB_REWARDED_UNIT_ID");
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch ();
		admob.Admob.Instance().removeBanner ("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_LEFT, 0,"defaultBanner");
		admob.Admob.Instance().loadInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		coins.text = PlayerPrefs.GetInt ("cash").ToString();	
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape hides any ad panel before showing the quit prompt.
			noads_available_close ();
			quitpanel.SetActive (true);
		}
	}

	// ADS 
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

	public void Settings(){
		admob.Admob.Instance().removeBanner ("defaultBanner");
		Setting_panel.SetActive (true);
	}
	public void setting_back(){
		admob.Admob.Instance().removeBanner ("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_LEFT, 0,"defaultBanner");
		Setting_panel.SetActive (false);
	}
	public void gunSelection(){
		SceneManager.LoadScene ("weapon_selection");
	}
	public void quit(){
		Application.Quit ();
	}
	public void later(){
		quitpanel.SetActive (false);
		admob.Admob.Instance().removeBanner ("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_LEFT, 0,"defaultBanner");
	}
	public void quitopen(){
		admob.Admob.Instance().removeBanner ("defaultBanner");
		quitpanel.SetActive (true);
	}
	public void levelSelection(){
		
		admob.Admob.Instance().removeBanner ("defaultBanner");
		SceneManager.LoadScene ("level_selection");

	}

	// ADS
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
	// ADS CLOSED
	public void ViewAd(string zone){
		// Same flow as the level-select copy: Unity Ads with AdCallbackHandler first, then AdMob
		// crediting 500 at once, otherwise the no-ads panel. The zone argument is always replaced.
		zone = "rewardedVideo";
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;

		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}
			// Send request to user to watch ad, open video ads.
		else if (admob.Admob.Instance().isRewardedVideoReady ()) {
			admob.Admob.Instance ().showRewardedVideo ();
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			noads_available_close ();
		} 
			// Show the panel telling the user that no ads are available
		else {
			noads = true;
			noads_available ();
		}
	}
	IEnumerator NOT_Availabale(){
		yield return new WaitForSeconds (1.5f);
		NO_Ads.SetActive (false);
	}
	public void rate_us(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sniper.shooter");
	}
	public void More_by_us(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void privacy_policy(){
		Application.OpenURL ("https://studio.example/privacy-policy/");
	}
}
