/*
 * Drives the weapon shop, mission select and loading screens through simulated clicks and keys,
 * then checks prefs, visible objects and the active scene. Each test starts from the clean state
 * set by the Play base constructor, loads a scene with Load, acts with Do, and reads results
 * through Shows, TextOf, PlayerPrefs or Scene. Tests run one at a time because they share static
 * engine and controller state.
 */
using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Play {
	[Fact]
	public void ShopSellsAGunForItsPriceAndEquipsIt () {
		Load ("weapon_selection");
		Do ("click buy1");
		Assert.True (Shows ("not_enough_cash"));
		// Gun 2 costs 5000, so 5200 should leave 200.
		PlayerPrefs.SetInt ("cash", 5200);
		Do ("click buy2");
		Assert.Equal (200, PlayerPrefs.GetInt ("cash"));
		Assert.False (Shows ("buy2"));
		Do ("click equip2");
		Assert.Equal (2, PlayerPrefs.GetInt ("playGun"));
		Assert.True (Shows ("equipped2"));
		Assert.False (Shows ("equipped0"));
		Assert.True (Shows ("equip0"));
		// Reloading proves ownership and the equipped gun are read back from prefs rather than
		// kept in the scene.
		Load ("weapon_selection");
		Assert.False (Shows ("buy2"));
		Assert.True (Shows ("buy1"));
		Assert.True (Shows ("equipped2"));
		Assert.True (Shows ("model2"));
		Assert.False (Shows ("equip2"));
		Do ("click back");
		Assert.Equal ("mainmenue", Scene ());
		Load ("weapon_selection");
		Do ("key Escape");
		Assert.Equal ("mainmenue", Scene ());
		NoErrors ();
	}

	[Fact]
	public void AGunButtonShowsOnlyThatGunsModelAndPanel () {
		Load ("weapon_selection");
		Do ("click gun2");
		Assert.True (Shows ("model2") && Shows ("panel2") && !Shows ("model0") && !Shows ("panel0"));
		Do ("click gun0");
		Assert.True (Shows ("model0") && Shows ("panel0") && !Shows ("model2") && !Shows ("panel2"));
	}

	[Theory]
	[InlineData (1, 1999, 2000)]
	[InlineData (2, 4999, 5000)]
	[InlineData (3, 6999, 7000)]
	public void EachGunCostsItsPriceAndNoLess (int gun, int tooLittle, int price) {
		PlayerPrefs.SetInt ("cash", tooLittle);
		Load ("weapon_selection");
		Do ("click buy" + gun);
		// The pref key for gun n is "gun1bought" plus n + 1, so gun 1 is stored under gun1bought2.
		Assert.Equal (0, PlayerPrefs.GetInt ("gun1bought" + (gun + 1)));
		PlayerPrefs.SetInt ("cash", price);
		Do ("click buy" + gun);
		Assert.Equal (1, PlayerPrefs.GetInt ("gun1bought" + (gun + 1)));
		// Paying exactly the price must succeed and leave 0, so the check is cash at least price.
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.True (Shows ("equip" + gun));
	}

	[Fact]
	public void EquipShowsOneMarkAndTheOtherOwnedGunsButtons () {
		// By the n + 1 key offset these mark guns 1 and 3 as owned; gun 0 counts as owned with no
		// pref.
		PlayerPrefs.SetInt ("gun1bought2", 1);
		PlayerPrefs.SetInt ("gun1bought4", 1);
		Load ("weapon_selection");
		Do ("click equip3");
		Assert.Equal (3, PlayerPrefs.GetInt ("playGun"));
		// The equipped gun hides its own equip button while other owned guns keep theirs; unowned
		// gun 2 shows none.
		Assert.True (Shows ("equip0") && Shows ("equip1") && !Shows ("equip2") && !Shows ("equip3"));
		Assert.True (Shows ("equipped3") && !Shows ("equipped0"));
		Do ("click equip0");
		Assert.True (!Shows ("equip0") && Shows ("equip1") && Shows ("equip3"));
	}

	[Fact]
	public void MissionSelectUnlocksByProgressBriefsFocusesAndStarts () {
		// With 2 levels done, mission 3 is the highest open one and mission 4 stays locked.
		PlayerPrefs.SetInt ("levels", 2);
		MainMenue_contoller.Mode_Selected = 1;
		Load ("level_selection");
		Assert.True (Get ("mission3").GetComponent<Button> ().interactable);
		Assert.False (Get ("mission4").GetComponent<Button> ().interactable);
		Do ("click mission3");
		Assert.Equal ("Kill the man with mobile in the hand and wearing yellow cap", TextOf ("missiontask"));
		Assert.Equal ("toss off the man with trigger", TextOf ("missionsummary"));
		Assert.Equal ("focusin", Get ("camera_rig").GetComponent<Animator> ().lastTrigger);
		Assert.False (Shows ("mission1"));
		Do ("click back_to_center");
		Assert.Equal ("focusout", Get ("camera_rig").GetComponent<Animator> ().lastTrigger);
		Assert.True (Shows ("mission1"));
		Do ("click mission3", "click start");
		Engine.Play (1);
		Assert.Equal ("loading", Scene ());
		// Loading takes about five seconds before gamescene, as in the mission 4 loading case
		// below.
		Engine.Play (5);
		Assert.Equal ("gamescene", Scene ());
		Assert.Equal (3, GameScene_controller.levelplaying);
		NoErrors ();
	}

	[Fact]
	public void EachMissionHasItsOwnBriefing () {
		PlayerPrefs.SetInt ("levels", 9);
		Load ("level_selection");
		var tasks = new System.Collections.Generic.HashSet<string> ();
		for (int n = 1; n <= 10; n++) {
			// Returning to center first makes every mission button visible again after the
			// previous focus hid them.
			Do ("click back_to_center", "click mission" + n);
			Assert.Equal (n, GameScene_controller.levelplaying);
			tasks.Add (TextOf ("missiontask") + TextOf ("missionsummary") + TextOf ("missiondescription"));
		}
		// Ten distinct joined strings prove no two missions share a briefing.
		Assert.Equal (10, tasks.Count);
	}

	[Fact]
	public void AfterACompletedMissionTheNextOneIsFocused () {
		PlayerPrefs.SetInt ("levels", 4);
		// With mood1 set and 4 levels done, loading the screen focuses mission 5 at once.
		Level_selection_controller.mood1 = true;
		MainMenue_contoller.Mode_Selected = 1;
		Load ("level_selection");
		Assert.Equal (5, GameScene_controller.levelplaying);
		Assert.True (Shows ("mission5") && !Shows ("mission4"));
		Assert.Equal ("Golden Opporrtunity", TextOf ("missionsummary"));
		Engine.Play (1);
		Assert.Equal (new Vector3 (50, 0, 0), Get ("camera_rig").transform.position);
	}

	[Fact]
	public void MissionSelectGoesBackWithTheButtonOrEscape () {
		Load ("level_selection");
		Do ("click back");
		Assert.Equal ("mainmenue", Scene ());
		Load ("level_selection");
		Do ("key Escape");
		Assert.Equal ("mainmenue", Scene ());
	}

	[Theory]
	[InlineData (0, 3, "mainmenue")]
	[InlineData (4, 5, "gamescene")]
	public void LoadingLeadsToTheChosenMissionOrBackToTheMenu (int mission, float seconds, string scene) {
		GameScene_controller.levelplaying = mission;
		Load ("splash");
		Load ("loading");
		// Stopping 0.2 seconds short and then passing 0.1 seconds beyond brackets the switch time,
		// e.g. 2.8 and 3.1 seconds for mission 0.
		Engine.Play (seconds - 0.2f);
		Assert.Equal ("loading", Scene ());
		Engine.Play (0.3f);
		Assert.Equal (scene, Scene ());
	}

	[Fact]
	public void LoadingShowsAnInterstitialWhenOneIsReady () {
		Admob.Instance ().interstitialReady = true;
		Load ("loading");
		// Output captures the console so the printed ad call can be checked.
		string printed = Output (() => Engine.Play (3.1f));
		Assert.Contains ("showInterstitial()", printed);
		Assert.Equal ("mainmenue", Scene ());
	}
}
