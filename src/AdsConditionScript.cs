using UnityEngine;

/// <summary>
/// Keeps the interstitial counters across scenes: GameScene_controller offers an interstitial on
/// every second completion, failure and pause. The first one lives on; a later copy destroys itself.
/// </summary>
public class AdsConditionScript : MonoBehaviour {
	public static AdsConditionScript instance;
	public int completeCounter;
	public int failCounter;
	public int pauseCounter;

	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}
}
