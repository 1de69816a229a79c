// Stand-in for the Unity engine's core (namespace UnityEngine): objects and components, the
// transform hierarchy, the frame loop with Awake/Start/Update found by name, and coroutines.
// It is not Unity: only the members that the game's scripts, the other stand-ins and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator == (Object a, Object b) { return Dead (a) ? Dead (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		static bool Dead (Object o) { return o is null || o.destroyed; }

		/// <summary>Destroys a GameObject and its children at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.toDestroy.Add ((GameObject)obj); }
		public static void DontDestroyOnLoad (Object obj) { ((GameObject)obj).kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>Waking scripts the first time the object becomes active; deactivating stops its coroutines.</summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) {
				Engine.Wake (this);
			} else if (was && !activeInHierarchy) {
				Engine.coroutines.RemoveAll (c => !c.owner.gameObject.activeInHierarchy);
			}
		}
		public T AddComponent<T> () where T : Component, new() {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : class { return components.OfType<T> ().ToArray (); }
		/// <summary>Calls the named method, private ones included, on every script of this object.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (var m in GetComponents<MonoBehaviour> ()) {
				Engine.Call (m, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield at once; the frame loop does the rest.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			if (c.Next ()) {
				Engine.coroutines.Add (c);
			}
			return c;
		}
	}

	/// <summary>
	/// Position in the world is the parent's plus its own; parents' rotation and scale are not applied.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public void SetParent (Transform value) {
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}
		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}
		public Vector3 forward { get { return rotation.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 point) {
			if (point != position) {
				rotation = new Quaternion { look = point - position };
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		/// <summary>Equal within a hair, as Unity compares vectors.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return (x, y, z).GetHashCode (); }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	/// <summary>Only the facing direction: nothing here turns a child with its parent.</summary>
	public struct Quaternion {
		internal Vector3 look;
		public static Quaternion identity { get { return new Quaternion { look = new Vector3 (0, 0, 1) }; } }
		internal Vector3 forward { get { return look == Vector3.zero ? new Vector3 (0, 0, 1) : look.normalized; } }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public class YieldInstruction {
		internal float seconds;
		internal bool realtime;
	}
	public class WaitForSeconds : YieldInstruction {
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class WaitForSecondsRealtime : YieldInstruction {
		public WaitForSecondsRealtime (float time) { seconds = time; realtime = true; }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float left;
		bool realtime;

		/// <summary>Runs to the next yield; false when the routine has ended.</summary>
		internal bool Next () {
			bool more = false;
			Engine.Run (owner, "coroutine", () => more = routine.MoveNext ());
			var wait = more ? routine.Current as YieldInstruction : null;
			left = wait?.seconds ?? 0;
			realtime = wait?.realtime ?? false;
			return more;
		}
		/// <summary>Once a frame: counts the wait down in scaled or real time, then runs on.</summary>
		internal bool Tick () {
			left -= realtime ? Engine.frame : Time.deltaTime;
			return left > 1e-4f || Next ();
		}
	}

	/// <summary>
	/// The frame loop that Unity's player runs: not a Unity class. One Step is 1/30 s of real time.
	/// </summary>
	public static class Engine {
		public const float frame = 1f / 30;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		/// <summary>The scripts' exceptions, printed as they happen, kept for the tests.</summary>
		public static readonly List<Exception> errors = new List<Exception> ();
		public static bool quit;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<GameObject> toDestroy = new List<GameObject> ();
		internal static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		public static void Step () {
			Time.deltaTime = frame * Time.timeScale;
			foreach (var m in Scripts ()) {
				if (!m.started && m.enabled && m.gameObject.activeInHierarchy) {
					m.started = true;
					Call (m, "Start");
				}
			}
			foreach (var m in Scripts ()) {
				if (m.started && m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) {
					Call (m, "Update");
				}
			}
			foreach (var c in coroutines.ToList ()) {
				if (coroutines.Contains (c) && !c.Tick ()) {
					coroutines.Remove (c);
				}
			}
			Physics.Step ();
			Input.keyUp = KeyCode.None;
			foreach (var o in toDestroy.ToList ()) {
				Kill (o);
			}
			toDestroy.Clear ();
			SceneManager.Step ();
		}
		public static void Play (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frame) && !quit; i++) {
				Step ();
			}
		}
		/// <summary>Every object gone, the first scene to load next: the start of a fresh run.</summary>
		public static void Reset () {
			foreach (var o in objects.ToList ()) {
				Kill (o);
			}
			errors.Clear ();
			SceneManager.next = null;
			quit = false;
			Time.timeScale = 1;
			Input.keyUp = KeyCode.None;
		}
		static List<MonoBehaviour> Scripts () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		internal static void Wake (GameObject o) {
			if (building) {
				return;
			}
			foreach (var m in o.GetComponents<MonoBehaviour> ()) {
				if (!m.awoken && o.activeInHierarchy) {
					m.awoken = true;
					Call (m, "Awake");
				}
			}
			foreach (var child in o.transform.children.ToList ()) {
				if (child.gameObject.activeSelf) {
					Wake (child.gameObject);
				}
			}
		}
		internal static void Kill (GameObject o) {
			foreach (var child in o.transform.children.ToList ()) {
				Kill (child.gameObject);
			}
			o.transform.SetParent (null);
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			objects.Remove (o);
			coroutines.RemoveAll (c => c.owner.gameObject == o);
		}

		/// <summary>Calls a message by name, as Unity does; an IEnumerator one runs as a coroutine.</summary>
		internal static void Call (MonoBehaviour m, string name, object value = null) {
			var key = (m.GetType (), name);
			if (!messages.TryGetValue (key, out var method)) {
				method = messages[key] = m.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method != null) {
				object[] args = method.GetParameters ().Length == 0 ? null : new[] { value };
				Run (m, name, () => {
					if (method.Invoke (m, args) is IEnumerator routine) {
						m.StartCoroutine (routine);
					}
				});
			}
		}
		/// <summary>A script's exception is printed and kept, and the frame goes on.</summary>
		internal static void Run (MonoBehaviour m, string what, Action action) {
			try {
				action ();
			} catch (Exception e) {
				var error = e is TargetInvocationException ? e.InnerException : e;
				errors.Add (error);
				Console.WriteLine ("[error] {0}.{1}: {2}: {3}", m.GetType ().Name, what, error.GetType ().Name, error.Message);
			}
		}
	}
}
