/*
 * Runs a gun shop screen that keeps its buttons and models in step with saved state held in
 * PlayerPrefs: one bought flag per extra gun, the equipped gun index "playGun", and "cash". Start
 * rebuilds the view from those keys, and equip_gun and buy write the keys and then redo the same
 * button layout. select_gunpanel only swaps which model and panel are shown. Update redraws the
 * cash text every frame, so spending or earning cash shows up without further calls. A
 * rewarded-video path adds 500 cash through Unity Ads or Admob and switches between the shop
 * content, the ad panel and the no-ads panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using DG.Tweening;
using admob;
public class weapon_selection : MonoBehaviour {
	bool noads=false;
	public GameObject NO_Ads;
	/// <summary>
	/// gunbuybutton and priceofguns have entries only for guns 1 to 3, at index gun minus one,
	/// because gun 0 is never bought.
	/// </summary>
	public GameObject[] gunbuybutton;
	public GameObject[] priceofguns;
	/// <summary>
	/// equiped and equipped_button hold one entry per gun, 0 to 3, and are indexed by the gun
	/// number itself.
	/// </summary>
	public GameObject[]equiped;
	public GameObject[]equipped_button;
	public GameObject not_enoughcash;
	/// <summary>
	/// gun_models and panelsfull need at least four entries, because select_gunpanel always walks
	/// indices 0 to 3.
	/// </summary>
	public GameObject[] gun_models;
	public GameObject[] panelsfull;
	public GameObject[] buttonsforguns;
	public Text coin;
	public GameObject adspanel;
	public GameObject noadsavailable;
	/// <summary>
	/// gunssss is hidden while the ad panel is open and shown again after a reward is granted.
	/// </summary>
	public GameObject gunssss;
	// Use this for initialization
	void Start () {

		// Flag keys map to guns as follows: "gun1bought2" is gun 1, "gun1bought3" is gun 2 and
		// "gun1bought4" is gun 3. A missing key reads as 0, so a gun counts as not bought until
		// its purchase is saved.
		if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
			gunbuybutton [0].SetActive (false);
			priceofguns [0].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
			gunbuybutton [1].SetActive (false);
			priceofguns [1].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
			gunbuybutton [2].SetActive (false);
			priceofguns [2].SetActive (false);
		}
		// An unset "playGun" reads 0, so gun 0 starts equipped. Start only turns on the chosen
		// gun's model and panel and never hides the others, so their initial state comes from the
		// scene. If "playGun" is outside 0 to 3, no branch runs.
		if (PlayerPrefs.GetInt ("playGun") == 0) {
			equiped [0].SetActive (true);
			equiped [1].SetActive (false);
			equiped [2].SetActive (false);
			equiped [3].SetActive (false);
			gun_models [0].SetActive (true);
			panelsfull [0].SetActive (true);
			equipped_button [0].SetActive (false);
			// Equip buttons for the guns that are not equipped appear only if that gun is bought.
			// Gun 0 needs no flag, so its button shows whenever another gun is equipped.
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (true);
			}

		}
		if (PlayerPrefs.GetInt ("playGun") == 1) {
			equiped [0].SetActive (false);
			equiped [1].SetActive (true);
			equiped [2].SetActive (false);
			equiped [3].SetActive (false);
			gun_models [1].SetActive (true);
			panelsfull [1].SetActive (true);
			equipped_button [0].SetActive (true);
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (true);
			}


		}
		if (PlayerPrefs.GetInt ("playGun") == 2) {
			equiped [0].SetActive (false);
			equiped [1].SetActive (false);
			equiped [2].SetActive (true);
			equiped [3].SetActive (false);
			gun_models [2].SetActive (true);
			panelsfull [2].SetActive (true);
			equipped_button [0].SetActive (true);
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (true);
			}

		}
		if (PlayerPrefs.GetInt ("playGun") == 3) {
			equiped [0].SetActive (false);
			equiped [1].SetActive (false);
			equiped [2].SetActive (false);
			equiped [3].SetActive (true);
			gun_models [3].SetActive (true);
			panelsfull [3].SetActive (true);
			equipped_button [0].SetActive (true);
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (false);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyUp(KeyCode.Escape))
		{
			SceneManager.LoadScene ("mainmenue");
		}
		// Reading cash every frame keeps the label correct after buy or an ad reward, without
		// either method touching the text.
		coin.text=PlayerPrefs.GetInt("cash").ToString();

	}

	/// <summary>
	/// For example, gun = 2 shows gun_models[2] and panelsfull[2] and hides indices 0, 1 and 3. A
	/// value outside 0 to 3 hides all four. Equipped state is left unchanged.
	/// </summary>
	public void select_gunpanel(int gun)
	{
		for (int i = 0; i < 4; i++) {
			gun_models [i].SetActive (i == gun);
			panelsfull [i].SetActive (i == gun);
		}
	}
	/// <summary>
	/// Saves the choice to "playGun" and lays out the markers and equip buttons the same way Start
	/// does, but leaves models and panels alone. The method does not check the bought flags itself.
	/// Which guns can be chosen depends on which equip buttons are visible.
	/// </summary>
	public void equip_gun(int gun)
	{
		
		switch (gun) {
		case 0:
			PlayerPrefs.SetInt ("playGun", 0);
			equiped [0].SetActive (true);
			equiped [1].SetActive (false);
			equiped [2].SetActive (false);
			equiped [3].SetActive (false);
			equipped_button [0].SetActive (false);

			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (true);
			}
			break;
		case 1:
			PlayerPrefs.SetInt ("playGun", 1);
			equiped [0].SetActive (false);
			equiped [1].SetActive (true);
			equiped [2].SetActive (false);
			equiped [3].SetActive (false);
			equipped_button [0].SetActive (true);
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (true);
			}
			break;
		case 2:
			PlayerPrefs.SetInt ("playGun", 2);
			equiped [0].SetActive (false);
			equiped [1].SetActive (false);
			equiped [2].SetActive (true);
			equiped [3].SetActive (false);
			equipped_button [0].SetActive (true);
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (true);
			}
			break;
		case 3:
			PlayerPrefs.SetInt ("playGun", 3);
			equiped [0].SetActive (false);
			equiped [1].SetActive (false);
			equiped [2].SetActive (false);
			equiped [3].SetActive (true);
			equipped_button [0].SetActive (true);
			if (PlayerPrefs.GetInt ("gun1bought2") == 1) {
				equipped_button [1].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought3") == 1) {
				equipped_button [2].SetActive (true);
			}
			if (PlayerPrefs.GetInt ("gun1bought4") == 1) {
				equipped_button [3].SetActive (false);
			}
			break;
	}

		}
	/// <summary>
	/// Guns 1, 2 and 3 cost 2000, 5000 and 7000. For example, with 6000 cash, buy(2) sets
	/// "gun1bought3", leaves 1000 and hides gunbuybutton[1] and priceofguns[1]. With 4000 cash, the
	/// same call changes nothing and shows not_enoughcash.
	/// </summary>
	public void buy(int gun){
		
		switch (gun) {
		case 1:
			if (PlayerPrefs.GetInt ("cash") >= 2000) {
				// The flag is written before the button refresh below, so that refresh already
				// counts the new gun as owned and shows its equip button.
				PlayerPrefs.SetInt ("gun1bought2", 1);
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 2000);
				gunbuybutton [0].SetActive (false);
				priceofguns [0].SetActive (false);
				// Each equip button is hidden if its gun is the equipped one. Otherwise it is
				// shown only when the gun is owned, with gun 0 always owned.
				if (PlayerPrefs.GetInt ("playGun") == 0) {
					equipped_button [0].SetActive (false);
				}
				else{
					equipped_button [0].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 1) {
					equipped_button [1].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought2") == 1) {
					equipped_button [1].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 2) {
					equipped_button [2].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought3")==1){
					
					equipped_button [2].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 3) {
					equipped_button [3].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought4")==1) {
					
					equipped_button [3].SetActive (true);
				}

			}
			else {
				// Turning the object off and then on again re-runs its enable handling, so the
				// message appears again on every failed purchase, even if it was already showing.
				not_enoughcash.SetActive (false);
				not_enoughcash.SetActive (true);



			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("cash") >= 5000) {
				PlayerPrefs.SetInt ("gun1bought3", 1);
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 5000);
				gunbuybutton [1].SetActive (false);
				priceofguns [1].SetActive (false);
				if (PlayerPrefs.GetInt ("playGun") == 0) {
					equipped_button [0].SetActive (false);
				}
				else{
					equipped_button [0].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 1) {
					equipped_button [1].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought2") == 1) {
					equipped_button [1].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 2) {
					equipped_button [2].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought3")==1){
					
					equipped_button [2].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 3) {
					equipped_button [3].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought4")==1) {
					equipped_button [3].SetActive (true);
				}
			} else {
				not_enoughcash.SetActive (false);
				not_enoughcash.SetActive (true);



			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("cash") >= 7000) {
				PlayerPrefs.SetInt ("gun1bought4", 1);
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - 7000);
				gunbuybutton [2].SetActive (false);
				priceofguns [2].SetActive (false);
				if (PlayerPrefs.GetInt ("playGun") == 0) {
					equipped_button [0].SetActive (false);
				}
				else{
					equipped_button [0].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 1) {
					equipped_button [1].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought2") == 1) {
					equipped_button [1].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 2) {
					equipped_button [2].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought3")==1){

					equipped_button [2].SetActive (true);
				}
				if (PlayerPrefs.GetInt ("playGun") == 3) {
					equipped_button [3].SetActive (false);
				} else if(PlayerPrefs.GetInt("gun1bought4")==1) {

					equipped_button [3].SetActive (true);
				}
			} else {
				not_enoughcash.SetActive (false);
				not_enoughcash.SetActive (true);



			}
			break;
		}
	}
	public void back(){
		SceneManager.LoadScene ("mainmenue");
	}
	/// <summary>
	/// Only a finished ad pays out: it adds 500 cash, closes the ad panels and shows the shop
	/// content again. A skipped ad leaves everything as it was. A failed ad switches to the no-ads
	/// panel.
	/// </summary>
	private void AdCallbackHandler(ShowResult result)
	{
		switch (result) 
		{
		case ShowResult.Finished:
			Debug.Log ("Ad Finished. Rewarding player...");
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);

			noads_available_close ();
			gunssss.SetActive (true);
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
	public void ViewAd(string zone)
	{
		// The zone argument is replaced here, so every call uses "rewardedVideo" whatever the
		// caller passes.
		zone = "rewardedVideo";

		var options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;
		// Unity Ads is tried first, and its reward arrives later through AdCallbackHandler. Admob
		// is the fallback, and there the 500 cash is added right after the show call, without
		// waiting for a result.
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone, options);
		}
		else if(Admob.Instance().isRewardedVideoReady()) {
			Admob.Instance().showRewardedVideo();
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500);
			noads_available_close ();
			gunssss.SetActive (true);
		}
		else
		{
			// Neither network has a video ready, so the no-ads panel is shown instead.
			noads = true;
			noads_available ();
		}

	}
	/// <summary>
	/// When started as a coroutine, this hides NO_Ads 1.5 seconds later.
	/// </summary>
	private IEnumerator NOT_Availabale()
	{
		yield return new WaitForSeconds (1.5f);
		NO_Ads.SetActive (false);

	}
	/// <summary>
	/// Hides the shop content while the ad panel is open. The reward paths show it again.
	/// </summary>
	public void adspanel_open()
	{
		gunssss.SetActive (false);
		adspanel.SetActive (true);
	}
	public void noads_available()
	{
		adspanel.SetActive (false);
		noadsavailable.SetActive (true);
	}
	/// <summary>
	/// Closes the ad and no-ads panels and also hides gunssss. The reward paths turn gunssss back
	/// on right after calling this.
	/// </summary>
	public void noads_available_close()
	{
		gunssss.SetActive (false);
		adspanel.SetActive (false);
		noadsavailable.SetActive (false);
	}
}
