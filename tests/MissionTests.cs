/*
 * Plays the gamescene missions through Play's helpers and checks setup, zoom, shots, slow motion,
 * outcomes, rewards, unlocking, pause, interstitial counts and the scripted movement in each
 * mission. Time advances through Engine.Play in steps of 1/30 s of real time, and scripts see that
 * time multiplied by Time.timeScale, so slow motion and pause change how far a given Play call
 * gets. Outcomes are read from the statics GameScene_controller.complete, death and levelplaying,
 * and from PlayerPrefs. Tests that run more than one mission call Engine.Reset in between to
 * remove every object and start again.
 */
using System.Text.RegularExpressions;
using admob;
using Heyzap;
using SWS;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play {
	static float FieldOfView () {
		return Get ("camera").GetComponent<Camera> ().fieldOfView;
	}
	/// <summary>
	/// World position, which Transform builds by adding each parent's position to the local one.
	/// </summary>
	static Vector3 At (string name) {
		return Get (name).transform.position;
	}

	[Fact]
	public void EachMissionSetsUpItsGunScopeSkyGroupSpotAndTexts () {
		PlayerPrefs.SetInt ("playGun", 2);
		// The sky index that each mission, 1 to 10, is expected to choose from asmaaan.
		int[] skies = { 0, 0, 0, 1, 0, 1, 0, 2, 0, 0 };
		for (int n = 1; n <= 10; n++) {
			Engine.Reset ();
			// Each mission starts from an empty engine, so objects from the previous one cannot
			// satisfy the checks.
			StartMission (n);
			var game = Game ();
			Assert.True (Shows ("mission" + n));
			// n % 10 + 1 is the next mission's object, wrapping from 10 back to 1, which must stay
			// hidden.
			Assert.False (Shows ("mission" + (n % 10 + 1)));
			// playGun was stored as 2, so gun 2 and scope sprite 2 are expected, with gun 0
			// hidden.
			Assert.True (game.guntobeused[2].activeSelf && !game.guntobeused[0].activeSelf);
			Assert.Same (game.scopeofsniper[2], game.scope.GetComponent<Image> ().sprite);
			Assert.Same (game.asmaaan[skies[n - 1]], RenderSettings.skybox);
			Assert.Equal (game.sniperposition[n - 1].transform.position, game.sniperplayer.transform.position);
			Assert.NotEqual ("", TextOf ("missiontaskondisplay"));
			Assert.NotEqual ("", TextOf ("motivationquote"));
			Assert.NotEqual ("", TextOf ("missiondescription"));
			NoErrors ();
		}
	}

	[Fact]
	public void AHeadshotFliesInSlowMotionPlaysTheDeathAndBringsTheCameraBack () {
		StartMission (2);
		Do ("slide zoom 0.6");
		Assert.True (Shows ("scope"));
		// One step of zoom takes the field of view from 60 to 55.
		Assert.Equal (55, FieldOfView ());
		Do ("aim head", "click fire");
		// The shot slows time to 0.2, then 0.8 after 2.1 s of real time, then 1 after 2 s more.
		Assert.Equal (0.2f, Time.timeScale);
		Assert.True (Shows ("bullet"));
		Engine.Play (2.1f);
		Assert.Equal (0.8f, Time.timeScale);
		Engine.Play (2);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("death", Get ("target").GetComponent<Animator> ().runtimeAnimatorController.name);
		Assert.True (Shows ("blood") && Shows ("headshoot"));
		Assert.True (Get ("camera").GetComponent<CameraShake> ().enabled);
		Assert.False (Shows ("dada"));
		Engine.Play (2);
		Assert.True (Shows ("dada"));
		NoErrors ();
	}

	[Fact]
	public void ZoomingInNarrowsTheViewAndAnyOtherMoveWidensIt () {
		StartMission (1);
		Do ("slide zoom 0.5", "slide zoom 0.7");
		// Two moves upward each narrow the view by a step: 60, then 55, then 50, and mouse delay
		// goes from 4 to 20 while zoomed.
		Assert.Equal (50, FieldOfView ());
		Assert.Equal (20, Get ("player").GetComponent<FPSController> ().delayMouse);
		// Any move downward widens by a single step, whatever its size, so 0.7 to 0.3 gives 55 and
		// not 60; only 0 leaves the scope entirely.
		Do ("slide zoom 0.3");
		Assert.Equal (55, FieldOfView ());
		Do ("slide zoom 0");
		Assert.Equal (60, FieldOfView ());
		Assert.False (Shows ("scope"));
		Assert.False (Get ("player").GetComponent<Gun> ().Zooming);
		Assert.Equal (4, Get ("player").GetComponent<FPSController> ().delayMouse);
	}

	[Fact]
	public void CompletionShowsThePanelsUnlocksTheNextMissionPaysAndGoesOn () {
		PlayerPrefs.SetInt ("levels", 1);
		PlayerPrefs.SetInt ("cash", 100);
		StartMission (2);
		Do ("aim body", "click fire");
		Engine.Play (8);
		Assert.True (Shows ("completepanel"));
		Assert.False (Shows ("controls"));
		Engine.Play (5);
		Assert.True (Shows ("statspanel"));
		// Body shot: 0 heads, 1 enemy, a 200 level bonus and 201 in total, so cash goes from 100
		// to 301 and levels goes from 1 to 2.
		Assert.Equal (new[] { "0", "1", "200", "201" }, new[] { TextOf ("heads"), TextOf ("enes"), TextOf ("lebou"), TextOf ("totalbon") });
		Assert.Equal (301, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
		Do ("click next");
		Assert.Equal ("level_selection", Scene ());
		// "next" is expected to point levelplaying at the following mission before the level
		// selection screen opens.
		Assert.Equal (3, GameScene_controller.levelplaying);
		Assert.True (Shows ("mission3") && !Shows ("mission2"));
		NoErrors ();
	}

	[Theory]
	[InlineData (4, 3, 4)]
	[InlineData (3, 3, 3)]
	public void OnlyTheHighestUnlockedMissionUnlocksAnotherAndAHeadshotPaysOneMore (int mission, int levels, int after) {
		PlayerPrefs.SetInt ("levels", levels);
		StartMission (mission);
		Do ("aim head", "click fire");
		Engine.Play (13);
		Assert.Equal (after, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (202, PlayerPrefs.GetInt ("cash"));
	}

	[Fact]
	public void TheFirstOutcomeHoldsSoADeathAfterCompletionChangesNothing () {
		StartMission (8);
		Do ("aim head", "click fire");
		Engine.Play (4);
		Assert.True (GameScene_controller.complete);
		// Setting death after completion must not switch the result to a failure.
		GameScene_controller.death = true;
		Engine.Play (10);
		Assert.True (Shows ("statspanel"));
		Assert.False (Shows ("levelfailpanel"));
	}

	[Theory]
	[InlineData (1, false, null)]
	[InlineData (3, false, "explosion")]
	[InlineData (6, false, "muzzleflash1")]
	[InlineData (7, false, "explosion")]
	[InlineData (8, false, null)]
	[InlineData (10, true, "redarrow")]
	public void AMissionFailsWithItsPanelAndTheBanner (int mission, bool missFirst, string shown) {
		StartMission (mission);
		if (missFirst) {
			Do ("aim walker1", "click fire");
		}
		Engine.Play (24);
		Assert.True (GameScene_controller.death);
		if (shown != null) {
			Assert.True (Shows (shown));
		}
		Engine.Play (6);
		Assert.True (Shows ("levelfailpanel"));
		Assert.False (Shows ("player"));
		// After a failure the banner is expected to move to the bottom centre.
		Assert.Equal (AdPosition.BOTTOM_CENTER, Admob.Instance ().banners["defaultBanner"]);
		NoErrors ();
	}

	[Fact]
	public void MissionSevenFailsAfterTwentySecondsUnlessPaused () {
		StartMission (7);
		Engine.Play (15);
		Do ("click pause");
		// Pause sets timeScale to 0, so these 10 s add nothing to the mission's clock; the failure
		// then falls inside the last 0.3 s call, not during the 3.8 s one before it.
		Engine.Play (10);
		Assert.False (GameScene_controller.death);
		Do ("click resume");
		Engine.Play (3.8f);
		Assert.False (GameScene_controller.death);
		Engine.Play (0.3f);
		Assert.True (GameScene_controller.death);
		Assert.False (Shows ("target"));
		Assert.True (Shows ("explosion"));
	}

	[Theory]
	[InlineData ("body", false)]
	[InlineData ("head", true)]
	public void OnlyABodyShotWithinTenSecondsSavesTheHostage (string part, bool death) {
		StartMission (6);
		// The shot comes at 7.5 s; a body shot frees the hostage, a headshot ends in the hostage's
		// death, and neither counts as complete 2 s later.
		Engine.Play (7.5f);
		Do ("aim " + part, "click fire");
		Engine.Play (2);
		Assert.False (GameScene_controller.complete);
		Engine.Play (5);
		Assert.Equal (death, GameScene_controller.death);
		Assert.Equal (death ? "death" : "walk", Get ("hostage").GetComponent<Animator> ().runtimeAnimatorController.name);
	}

	[Theory]
	[InlineData (10, 0.4f)]
	[InlineData (3, 0.7f)]
	public void TheGuardsBurstCostsMoreHealthFromMissionSixOn (int band, float left) {
		StartMission (10);
		// levelplaying is overwritten after the mission starts, so the burst's damage depends on
		// the value read when it fires: band 10 leaves 0.4 health and band 3 leaves 0.7, compared
		// to 3 decimals.
		GameScene_controller.levelplaying = band;
		Do ("aim walker1", "click fire");
		Engine.Play (12);
		Assert.Equal (left, Get ("health").GetComponent<Image> ().fillAmount, 3);
		Assert.Equal (69, FieldOfView ());
		Assert.False (GameScene_controller.death);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeOpenSettingsRestartAndLeave () {
		StartMission (4);
		Do ("click pause");
		// With time stopped, the walker's position after 2 s must match this reading exactly.
		var walker = At ("walker1");
		Engine.Play (2);
		Assert.Equal (walker, At ("walker1"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (Shows ("controls"));
		Assert.Equal (AdPosition.BOTTOM_LEFT, Admob.Instance ().banners["defaultBanner"]);
		Do ("click settings");
		Assert.True (Shows ("settingpanel") && !Shows ("pausepanel"));
		Do ("click settings_back", "click resume");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shows ("controls") && !Shows ("pausepanel"));
		Do ("click pause", "click restart");
		Assert.Equal ("gamescene", Scene ());
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shows ("mission4"));
		Do ("click pause", "click main_menu");
		Assert.Equal ("mainmenue", Scene ());
		// Leaving to the main menu resets levelplaying to 0.
		Assert.Equal (0, GameScene_controller.levelplaying);
		NoErrors ();
	}

	static int Interstitials (string printed) {
		return Regex.Matches (printed, @"Advertisement\.Show\(\)|HZInterstitialAd\.Show\(\)|showInterstitial\(\)").Count;
	}

	[Fact]
	public void EverySecondPauseOffersAnInterstitial () {
		Advertisement.ready = true;
		StartMission (1);
		int[] shown = new int[3];
		for (int i = 0; i < 3; i++) {
			shown[i] = Interstitials (Output (() => Do ("click pause", "click resume")));
		}
		// Of three pause and resume cycles, only the second offers an interstitial.
		Assert.Equal (new[] { 0, 1, 0 }, shown);
	}

	[Fact]
	public void EverySecondCompletionAndFailureOffersAnInterstitial () {
		HZInterstitialAd.available = true;
		int[] shown = new int[4];
		for (int i = 0; i < 4; i++) {
			// The first two runs complete with a headshot and the last two fail by waiting 30 s;
			// each pair is expected to show an ad on its second run only.
			bool complete = i < 2;
			shown[i] = Interstitials (Output (() => {
				StartMission (1);
				if (complete) {
					Do ("aim head", "click fire");
				}
				Engine.Play (complete ? 13 : 30);
			}));
		}
		Assert.Equal (new[] { 0, 1, 0, 1 }, shown);
	}

	[Fact]
	public void TheCrowdRunsAtAMissAndFreezesAtAHitUntilTheBulletLands () {
		StartMission (2);
		Do ("aim walker1", "click fire");
		// A miss makes the crowd flee: walker1's speed becomes 2 and walker2 switches to its run
		// animation.
		Assert.Equal (2, Get ("walker1").GetComponent<splineMove> ().speed);
		Assert.Equal ("run", Get ("walker2").GetComponent<Animator> ().runtimeAnimatorController.name);
		Engine.Reset ();
		StartMission (2);
		Do ("aim head", "click fire");
		// A hit freezes walker1's animation and stops the target until the bullet lands, and 4 s
		// later the crowd runs at speed 2.
		Assert.False (Get ("walker1").GetComponent<Animator> ().enabled);
		Assert.Equal (0, Get ("target").GetComponent<splineMove> ().speed);
		Engine.Play (4);
		Assert.True (Get ("walker1").GetComponent<Animator> ().enabled);
		Assert.Equal (2, Get ("walker1").GetComponent<splineMove> ().speed);
	}

	[Fact]
	public void MissionFivesCarStopsLetsTheTargetOutAndDrivesOn () {
		StartMission (5);
		// By 5 s the car has stopped with the target still inside; 2 s later the car has not moved
		// but the target has stepped out, and 2 s after that the car has driven more than 1 unit
		// along x.
		Engine.Play (5);
		Assert.False (Shows ("target"));
		var stopped = At ("car");
		Engine.Play (2);
		Assert.Equal (stopped, At ("car"));
		Assert.True (Shows ("target"));
		Engine.Play (2);
		Assert.True (At ("car").x > stopped.x + 1);
	}

	[Fact]
	public void MissionNinesBriefcaseChangesHandsUnlessTheShotComesFirst () {
		StartMission (9);
		// At 11 s the first briefcase is still held; by 13 s it has changed hands, and a second
		// later the target has walked more than 0.5 units on.
		Engine.Play (11);
		Assert.True (Shows ("briefcase1") && !Shows ("briefcase2"));
		var waiting = At ("target");
		Engine.Play (2);
		Assert.True (!Shows ("briefcase1") && Shows ("briefcase2"));
		Engine.Play (1);
		Assert.True (At ("target").x > waiting.x + 0.5f);
		Engine.Reset ();
		StartMission (9);
		Engine.Play (10);
		// A shot fired at 10 s, even a miss, stops the handover, so the first briefcase stays
		// shown after 10 s more.
		Do ("aim walker1", "click fire");
		Engine.Play (10);
		Assert.True (Shows ("briefcase1") && !Shows ("briefcase2"));
	}

	[Fact]
	public void TheHostageWalksAwayOnceTheShotLands () {
		StartMission (6);
		var held = At ("hostage");
		Do ("aim body", "click fire");
		Engine.Play (2);
		// The hostage holds still for the bullet's flight and only moves more than 1 unit along x
		// in the 3 s that follow.
		Assert.Equal (held, At ("hostage"));
		Engine.Play (3);
		Assert.True (At ("hostage").x > held.x + 1);
	}

	[Fact]
	public void TheGuardRunsToEachCoverInTurnAfterTheFirstShot () {
		StartMission (10);
		Engine.Play (3);
		Assert.NotEqual (At ("cover1"), At ("target"));
		Do ("aim walker1", "click fire");
		// The guard moves only after the first shot, reaching cover1 within 7 s, then cover2 and
		// cover3 after 14 s each, and back to cover1 after 20 s more.
		Engine.Play (7);
		Assert.Equal (At ("cover1"), At ("target"));
		Engine.Play (14);
		Assert.Equal (At ("cover2"), At ("target"));
		Assert.True (Shows ("redarrow") && !Shows ("greenarrow"));
		Engine.Play (14);
		Assert.Equal (At ("cover3"), At ("target"));
		Engine.Play (20);
		Assert.Equal (At ("cover1"), At ("target"));
	}

	[Fact]
	public void InMissionOneTheGunFacesItsTargetAndTheBodyGoesOnCompletion () {
		StartMission (1);
		var gun = Get ("gun").transform;
		// LookAt keeps the direction to the point, and forward normalizes it, so the gun must face
		// walker1 exactly.
		Assert.Equal ((At ("walker1") - gun.position).normalized, gun.forward);
		Do ("aim head", "click fire");
		Engine.Play (2);
		// The target is still shown 2 s after the headshot and has gone by 4 s.
		Assert.True (Shows ("target"));
		Engine.Play (2);
		Assert.False (Shows ("target"));
	}
}
