/*
 * Runs the splash screen, main menu, settings and rewarded-ad flows through the helpers inherited
 * from Play, then checks scene names, shown objects, texts and saved PlayerPrefs. Time only moves
 * through Engine.Play, whose steps are 1/30 s each, and input arrives through Do as clicks, slider
 * moves and key presses. Several assertions rely on shared static state, such as QualitySettings,
 * SystemInfo, Advertisement and AudioListener. Each test ends with NoErrors or an assertion on the
 * last state it reached.
 */
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void SplashOpensTheMainMenuAfterFiveSecondsAndTheMusicLivesUntilLoading () {
		// 4.8 s is 144 frames and the scene is still the splash; 0.3 s more adds 9 frames, 5.1 s
		// in all, and the menu is loaded.
		Load ("splash");
		Engine.Play (4.8f);
		Assert.Equal ("splash", Scene ());
		Engine.Play (0.3f);
		Assert.Equal ("mainmenue", Scene ());
		Assert.True (Shows ("music"));
		// The music object outlives the menu, which shows it is kept across loads, but it is
		// expected to be gone once the loading scene is reached.
		Load ("loading");
		Assert.False (Shows ("music"));
		NoErrors ();
	}

	[Fact]
	public void MainMenuShowsCoinsOpensItsPanelsScreensAndLinks () {
		PlayerPrefs.SetInt ("cash", 750);
		Load ("mainmenue");
		Assert.Equal ("750", TextOf ("coins"));
		Do ("click settings");
		Assert.True (Shows ("Setting_panel"));
		Do ("click settings_back");
		Assert.False (Shows ("Setting_panel"));
		Do ("key Escape");
		Assert.True (Shows ("quitpanel"));
		Do ("click later");
		Assert.False (Shows ("quitpanel"));
		// Application.OpenURL prints "[url] " and the address, so splitting the captured output on
		// that prefix gives one more piece than the number of https links opened; three clicks
		// give four pieces.
		string links = Output (() => Do ("click rate", "click more", "click privacy"));
		Assert.Equal (3, links.Split ("[url] https://").Length - 1);
		Do ("click mode");
		Assert.Equal (1, MainMenue_contoller.Mode_Selected);
		Do ("click weapons");
		Assert.Equal ("weapon_selection", Scene ());
		// Each scene change leaves the menu, so it is loaded again before the next button is
		// tried.
		Load ("mainmenue");
		Do ("click missions");
		Assert.Equal ("level_selection", Scene ());
		Load ("mainmenue");
		Do ("click exit", "click quit");
		Assert.True (Engine.quit);
		NoErrors ();
	}

	[Fact]
	public void SettingsStoreDefaultsVolumesAndQualityForTheNextVisit () {
		Load ("mainmenue");
		Do ("click settings");
		// Before any change, the first visit to settings is expected to store a music volume of
		// 0.5 and an effects volume of 1.
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("music"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("fxvolume"));
		Assert.Equal (0.5f, Get ("music_playing").GetComponent<AudioSource> ().volume);
		Do ("slide music 0.2", "slide effects 0.3");
		Assert.Equal (0.2f, Get ("music_playing").GetComponent<AudioSource> ().volume);
		Assert.Equal (0.3f, AudioListener.volume);
		Do ("click low");
		Load ("mainmenue");
		// The level is forced back to 3 here, so reading 0 after opening settings proves that the
		// panel applies the saved choice on the next visit.
		QualitySettings.SetQualityLevel (3);
		Do ("click settings");
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Assert.Equal (Color.yellow, Get ("low").GetComponent<Image> ().color);
		Assert.Equal (0.2f, Get ("music").GetComponent<Slider> ().value);
		NoErrors ();
	}

	[Theory]
	[InlineData ("low", 0, 2)]
	[InlineData ("medium", 2, 1)]
	[InlineData ("high", 3, 0)]
	public void EachQualityButtonSavesItsNumberAgainstTheLevelItApplies (string button, int level, int saved) {
		// Quality starts at the other value from the one the button should store: 2 when the
		// expected value is 0, otherwise 0, so the assertion can only pass if the click wrote it.
		PlayerPrefs.SetInt ("firsttime", 1);
		PlayerPrefs.SetInt ("Quality", saved == 0 ? 2 : 0);
		Load ("mainmenue");
		Do ("click settings", "click " + button);
		// The stored number runs against the applied level: low applies 0 and stores 2, medium
		// applies 2 and stores 1, high applies 3 and stores 0.
		Assert.Equal (level, QualitySettings.GetQualityLevel ());
		Assert.Equal (saved, PlayerPrefs.GetInt ("Quality"));
	}

	[Theory]
	[InlineData (0, 8000, "LOW ")]
	[InlineData (1024, 1024, "LOW ")]
	[InlineData (512, 4096, "MEDIUM ")]
	[InlineData (1024, 2048, "MEDIUM ")]
	[InlineData (1024, 4096, "HIGH")]
	public void RecommendedQualityFollowsTheMemoryThresholds (int graphics, int system, string recommended) {
		// SystemInfo's sizes are static and shared with the other tests, so they are saved here
		// and restored in the finally block even when an assertion fails.
		int graphicsBefore = SystemInfo.graphicsMemorySize, systemBefore = SystemInfo.systemMemorySize;
		SystemInfo.graphicsMemorySize = graphics;
		SystemInfo.systemMemorySize = system;
		try {
			Load ("mainmenue");
			Do ("click settings");
			// The rows expect LOW with no graphics memory even at 8000 MB of system memory, LOW at
			// 1024 and 1024, MEDIUM at 512 and 4096 or at 1024 and 2048, and HIGH at 1024 and
			// 4096; the trailing spaces are part of the expected text.
			Assert.Equal (recommended, TextOf ("RecomendedSettings"));
		} finally {
			SystemInfo.graphicsMemorySize = graphicsBefore;
			SystemInfo.systemMemorySize = systemBefore;
		}
	}

	[Theory]
	[InlineData ("mainmenue")]
	[InlineData ("weapon_selection")]
	[InlineData ("level_selection")]
	public void WithNoAdReadyTheRewardButtonShowsTheNoAdsPanelAndCloses (string scene) {
		Load (scene);
		Do ("click ads", "click watch");
		Assert.True (Shows ("noadsavailable"));
		Do ("click close");
		Assert.False (Shows ("noadsavailable"));
		// GetInt gives 0 for a missing key, so this shows that no reward was stored.
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		NoErrors ();
	}

	[Theory]
	[InlineData (ShowResult.Finished, 500, false)]
	[InlineData (ShowResult.Skipped, 0, false)]
	[InlineData (ShowResult.Failed, 0, true)]
	public void AReadyRewardedAdPaysOnlyWhenFinished (ShowResult result, int cash, bool noAds) {
		Advertisement.ready = true;
		Advertisement.result = result;
		Load ("mainmenue");
		Do ("click ads", "click watch");
		Assert.Equal (cash, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (noAds, Shows ("noadsavailable"));
	}

	[Fact]
	public void AnAdMobRewardedVideoPaysAtOnce () {
		// With an AdMob video ready, the reward is expected to arrive within the click and the
		// weapon panel stays on screen.
		Admob.Instance ().rewardedVideoReady = true;
		Load ("weapon_selection");
		Do ("click ads", "click watch");
		Assert.Equal (500, PlayerPrefs.GetInt ("cash"));
		Assert.True (Shows ("guns"));
	}
}
