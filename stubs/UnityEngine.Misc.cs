// Stand-in for the rest of UnityEngine that the scripts touch: PlayerPrefs kept in memory, the
// Escape key, Application, Debug, and the state of cameras, animators, audio, renderers, sky,
// quality and memory. Each keeps its values so that the host and the tests can read them. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object> ();
		public static int GetInt (string key) { return saved.TryGetValue (key, out var v) && v is int i ? i : 0; }
		public static float GetFloat (string key) { return saved.TryGetValue (key, out var v) && v is float f ? f : 0; }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static void SetFloat (string key, float value) { saved[key] = value; }
		public static void DeleteAll () { saved.Clear (); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		/// <summary>Set by the host when the key is reported; it is up for the one frame that follows.</summary>
		public static KeyCode keyUp;
		public static bool GetKeyUp (KeyCode key) { return key == keyUp; }
	}

	public static class Application {
		public static void OpenURL (string url) { Console.WriteLine ("[url] " + url); }
		public static void Quit () {
			Console.WriteLine ("[quit]");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine ("[log] " + message); }
	}

	public class Material : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f, 1); } }
		public override string ToString () { return Equals (white) ? "white" : Equals (yellow) ? "yellow" : string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		public string lastTrigger;
		public void SetTrigger (string name) { lastTrigger = name; }
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public int plays;
		public void Play () { plays++; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Renderer : Behaviour { }
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public static class RenderSettings {
		public static Material skybox;
	}

	public static class QualitySettings {
		static int level = 3;
		public static void SetQualityLevel (int index) { level = index; }
		public static int GetQualityLevel () { return level; }
	}

	/// <summary>This machine's memory in MB and no graphics memory; a test may set either.</summary>
	public static class SystemInfo {
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes >> 20);
		public static int graphicsMemorySize;
	}
}
