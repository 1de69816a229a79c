// Stand-in for the Simple Waypoint System's splineMove (namespace SWS): from Start, while enabled,
// it walks its object through the waypoints at speed units a second of scaled time.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public Transform[] waypoints = new Transform[0];
		public float speed = 1;
		int next = -1;

		void Start () {
			next = 0;
		}
		void Update () {
			if (next < 0 || next >= waypoints.Length) {
				return;
			}
			var point = waypoints[next].position;
			transform.position = Vector3.MoveTowards (transform.position, point, speed * Time.deltaTime);
			if (transform.position == point) {
				next++;
			}
		}
		public void ChangeSpeed (float value) {
			speed = value;
		}
		/// <summary>Ends the walk where the object stands.</summary>
		public void Stop () {
			next = -1;
		}
	}
}
