// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement): the host registers a
// builder for each scene name, and a load takes effect at the end of the frame. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string active;
		internal static string next;

		public static Scene GetActiveScene () { return new Scene { name = active }; }
		public static void LoadScene (string sceneName) { next = sceneName; }

		/// <summary>Destroys all but the kept objects, builds the scene, then wakes what is active.</summary>
		internal static void Step () {
			if (next == null) {
				return;
			}
			active = next;
			next = null;
			foreach (var o in Engine.objects.Where (o => o.transform.parent is null && !o.kept).ToList ()) {
				Engine.Kill (o);
			}
			Console.WriteLine ("[scene] " + active);
			Engine.building = true;
			try {
				if (builders.TryGetValue (active, out var build)) {
					build ();
				}
			} finally {
				Engine.building = false;
			}
			foreach (var o in Engine.objects.Where (o => o.transform.parent is null && o.activeSelf).ToList ()) {
				Engine.Wake (o);
			}
		}
	}
}
