// Stand-in for DOTween's DOTweenAnimation component (namespace DG.Tweening): a move of its object
// to endValue (a local position) over duration seconds of scaled time, played by id.
using System;
using UnityEngine;

namespace DG.Tweening {
	public class DOTweenAnimation : MonoBehaviour {
		public string id;
		public Vector3 endValue;
		public float duration = 1;
		Vector3 origin, from;
		bool played;
		float time = -1;

		/// <summary>Plays each DOTweenAnimation of this object that has the id.</summary>
		public void DOPlayAllById (string id) {
			PlayById (id, false);
		}
		/// <summary>Puts the object back where the tween first started, then plays it.</summary>
		public void DORestartById (string id) {
			PlayById (id, true);
		}
		void PlayById (string id, bool restart) {
			foreach (var tween in gameObject.GetComponents<DOTweenAnimation> ()) {
				if (tween.id != id) {
					continue;
				}
				if (restart && tween.played) {
					transform.localPosition = tween.origin;
				}
				tween.Play ();
			}
		}
		void Play () {
			if (!played) {
				played = true;
				origin = transform.localPosition;
			}
			from = transform.localPosition;
			time = 0;
		}
		void Update () {
			if (time < 0) {
				return;
			}
			time += Time.deltaTime;
			float done = duration > 0 ? Math.Min (1, time / duration) : 1;
			transform.localPosition = Vector3.Lerp (from, endValue, done);
			if (done >= 1) {
				time = -1;
			}
		}
	}
}
