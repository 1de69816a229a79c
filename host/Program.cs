// The start: loads the splash scene and plays it, reading the commands one a line until quit or
// the end of input. A click, a slide, a key or an aim is followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Scenes.Register ();
		SceneManager.LoadScene ("splash");
		Frame ();
		string line;
		// Stops when a script sets Engine.quit, when input ends (ReadLine gives null), or on a
		// line that trims to quit; a blank line goes to Command and gets the help text.
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Command (line.Trim ());
		}
	}

	/// <summary>
	/// The first word picks the command and the second, if any, is the name. Commands that change
	/// the game leave the switch by break and get one Frame at the end, while wait, show, prefs,
	/// failed lookups and unknown words return without one.
	/// </summary>
	public static void Command (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		switch (words.FirstOrDefault ()) {
		case "wait":
			// A missing or non-numeric seconds value makes float.Parse throw, and since nothing
			// here catches it, the program ends.
			Engine.Play (float.Parse (name, CultureInfo.InvariantCulture));
			return;
		case "click":
			var button = Find<Button> (name);
			// A locked button counts as missing, so clicking it prints the message and runs no
			// frame.
			if (button == null || !button.interactable) {
				Console.WriteLine ("no button to click: " + name);
				return;
			}
			button.onClick.Invoke ();
			break;
		case "slide":
			var slider = Find<Slider> (name);
			if (slider == null || words.Length < 3) {
				Console.WriteLine ("no slider to move: " + name);
				return;
			}
			slider.value = float.Parse (words[2], CultureInfo.InvariantCulture);
			break;
		case "key":
			// The key is written straight into Input.keyUp before the frame below runs; a word
			// that names no key prints the message instead.
			if (!Enum.TryParse (name, out Input.keyUp)) {
				Console.WriteLine ("no such key: " + name);
				return;
			}
			break;
		case "aim":
			// The gun is the first object in Engine.objects with a GunHanddle; of the scenes built
			// in Scenes, only the game scene's player has one.
			var gun = Engine.objects.Select (o => o.GetComponent<GunHanddle> ()).FirstOrDefault (g => g != null);
			var target = Find<Transform> (name);
			if (gun == null || target == null) {
				Console.WriteLine ("nothing to aim at: " + name);
				return;
			}
			gun.playerCamera.transform.LookAt (target);
			break;
		case "show":
			Show (name);
			return;
		case "prefs":
			foreach (var pref in PlayerPrefs.saved) {
				Console.WriteLine (pref.Key + " = " + pref.Value);
			}
			return;
		default:
			Console.WriteLine ("commands: wait S, click NAME, slide NAME VALUE, key Escape, aim NAME, show [TEXT], prefs, quit");
			return;
		}
		Frame ();
	}

	/// <summary>One frame; when it loads a scene, the new scene's first frame too, as a player sees it.</summary>
	static void Frame () {
		// Scene loads take effect during a step, so comparing the active name before and after
		// tells whether this frame loaded a scene. Reloading the scene that is already active
		// leaves the name unchanged and gets only one step.
		string scene = SceneManager.GetActiveScene ().name;
		Engine.Step ();
		if (scene != SceneManager.GetActiveScene ().name) {
			Engine.Step ();
		}
	}

	/// <summary>
	/// Matches the exact name among objects active in the hierarchy and returns the first one that
	/// has a T. With duplicate names, such as the close buttons on both ad panels, the active one
	/// earliest in Engine.objects wins.
	/// </summary>
	static T Find<T> (string name) where T : Component {
		return Engine.objects.Where (o => o.name == name && o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	/// <summary>
	/// Prints the global settings first, then each active object whose slash-separated path
	/// contains text, followed by the states its components report.
	/// </summary>
	static void Show (string text) {
		Console.WriteLine ("scene {0}, time scale {1}, sky {2}, quality {3}, volume {4}", SceneManager.GetActiveScene ().name, Time.timeScale, RenderSettings.skybox?.name, QualitySettings.GetQualityLevel (), AudioListener.volume);
		foreach (var o in Engine.objects.Where (o => o.activeInHierarchy)) {
			string path = Path (o.transform);
			var state = string.Join (", ", o.GetComponents<Component> ().Select (State).Where (s => s != null));
			if (path.Contains (text)) {
				Console.WriteLine (state == "" ? path : path + ": " + state);
			}
		}
	}

	/// <summary>
	/// Builds the path from the root down by recursion, so the fire button under controls gives
	/// controls/fire.
	/// </summary>
	static string Path (Transform t) {
		return t.parent == null ? t.gameObject.name : Path (t.parent) + "/" + t.gameObject.name;
	}

	/// <summary>
	/// Gives a short description for the component kinds worth showing and null for the rest, which
	/// Show drops.
	/// </summary>
	static string State (Component c) {
		switch (c) {
		case Text text:
			return "\"" + text.text + "\"";
		case Image image:
			// An image counts as plain, and is left out, only when it has no sprite, its color
			// prints as white and it is fully filled.
			bool plain = image.sprite == null && image.color.ToString () == "white" && image.fillAmount == 1;
			return plain ? null : "image" + (image.sprite == null ? "" : " " + image.sprite.name) + " " + image.color + " fill " + image.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture);
		case Slider slider:
			return "slider " + slider.value.ToString ("0.##", CultureInfo.InvariantCulture);
		case Button button:
			return button.interactable ? "button" : "button (locked)";
		case Animator animator:
			return "animator " + animator.runtimeAnimatorController?.name + (animator.enabled ? "" : " (off)") + (animator.lastTrigger == null ? "" : " trigger " + animator.lastTrigger);
		case Camera camera:
			return "camera at " + camera.transform.position + " fov " + camera.fieldOfView;
		case AudioSource audio:
			return "audio volume " + audio.volume.ToString ("0.##", CultureInfo.InvariantCulture) + (audio.enabled ? "" : " (off)") + (audio.plays > 0 ? " played " + audio.plays : "");
		case SWS.splineMove move:
			return "at " + move.transform.position + (move.enabled ? " speed " + move.speed : " standing");
		default:
			return null;
		}
	}
}
