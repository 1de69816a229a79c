// Stand-in for Unity's UI (namespaces UnityEngine.UI and UnityEngine.Events): the state that a run
// shows, and the listeners that sliders and buttons call. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public class UnityEvent {
		readonly List<Action> listeners = new List<Action> ();
		public void AddListener (Action call) { listeners.Add (call); }
		public void Invoke () { listeners.ForEach (l => l ()); }
	}
	public class UnityEvent<T> {
		readonly List<Action<T>> listeners = new List<Action<T>> ();
		public void AddListener (Action<T> call) { listeners.Add (call); }
		public void Invoke (T value) { listeners.ForEach (l => l (value)); }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0f, 1f); } }
	}

	/// <summary>A value from 0 to 1; a change calls the listeners.</summary>
	public class Slider : Behaviour {
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float> ();
		float current;
		public float value {
			get { return current; }
			set {
				value = Math.Clamp (value, 0f, 1f);
				if (value != current) {
					current = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent ();
	}
}
