using System;
using System.IO;
using System.Linq;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the game for each test: no saved prefs, no ad ready, the host's scenes registered.
/// </summary>
public abstract class Play {
	protected Play () {
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Advertisement.ready = false;
		Admob.Instance ().interstitialReady = false;
		Admob.Instance ().rewardedVideoReady = false;
		HZInterstitialAd.available = false;
		GameScene_controller.levelplaying = 0;
		Level_selection_controller.mood1 = false;
		MainMenue_contoller.Mode_Selected = 0;
		Scenes.Register ();
	}

	/// <summary>Loads a scene as the game does and plays its first frame.</summary>
	protected static void Load (string scene) {
		SceneManager.LoadScene (scene);
		Engine.Step ();
		Engine.Step ();
	}
	protected static void Do (params string[] commands) {
		foreach (var command in commands) {
			Program.Command (command);
		}
	}
	protected static GameObject Get (string name) {
		return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}
	protected static bool Shows (string name) {
		return Get (name) != null;
	}
	protected static string TextOf (string name) {
		return Get (name).GetComponent<Text> ().text;
	}
	protected static string Scene () {
		return SceneManager.GetActiveScene ().name;
	}
	/// <summary>What the game prints while the action runs: logs, ad calls, addresses.</summary>
	protected static string Output (Action action) {
		var saved = Console.Out;
		var printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (saved);
		}
		return printed.ToString ();
	}
	/// <summary>The splash (which keeps the ad counters), then mission n, played for a second.</summary>
	protected static void StartMission (int n) {
		Load ("splash");
		GameScene_controller.levelplaying = n;
		Load ("gamescene");
		Engine.Play (1);
	}
	protected static GameScene_controller Game () {
		return Engine.objects.Select (o => o.GetComponent<GameScene_controller> ()).First (c => c != null);
	}
	protected static void NoErrors () {
		Assert.Empty (Engine.errors);
	}
}
