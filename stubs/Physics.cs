// Stand-in for Unity's physics (namespace UnityEngine): every collider is a sphere, enter events
// are sent when two of them begin to overlap, and a ray finds the nearest collider. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Unlike Unity, where Collider is abstract and only SphereCollider has a radius, every
	/// collider here is a sphere of this radius.
	/// </summary>
	public class Collider : Behaviour {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		static List<Collider> Live () {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<Collider> ()).Where (c => c.enabled).ToList ();
		}
		/// <summary>After each frame's updates: OnTriggerEnter when either is a trigger, else OnCollisionEnter, on both.</summary>
		internal static void Step () {
			var all = Live ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius) {
						continue;
					}
					now.Add ((a, b));
					if (touching.Contains ((a, b))) {
						continue;
					}
					// Unity sends these messages only when one of the two has a Rigidbody; this
					// stub needs none.
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage ("OnTriggerEnter", b);
						b.gameObject.SendMessage ("OnTriggerEnter", a);
					} else {
						a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
						b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
					}
				}
			}
			touching = now;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = default (RaycastHit);
			var d = direction.normalized;
			foreach (var c in Live ()) {
				var toCentre = c.transform.position - origin;
				float along = Vector3.Dot (toCentre, d);
				float miss = toCentre.sqrMagnitude - along * along;
				if (miss > c.radius * c.radius) {
					continue;
				}
				float distance = along - (float)Math.Sqrt (c.radius * c.radius - miss);
				if (distance >= 0 && (hitInfo.collider is null || distance < hitInfo.distance)) {
					hitInfo = new RaycastHit { collider = c, point = origin + d * distance, distance = distance };
				}
			}
			return !(hitInfo.collider is null);
		}
	}
}
