using UnityEngine;
using UnityEngine.SceneManagement;

public class sound : MonoBehaviour {
	public static sound instance;
	// Use this for initialization
	void Start () {
		sounds ();
	}
	
	// Update is called once per frame
	void Update () {
		// Destroying on the loading scene ends the sound. A destroyed instance compares equal to
		// null, so a copy in a later scene can take over.
		if (SceneManager.GetActiveScene ().name == "loading") {
			Destroy (this.gameObject);
		}
	}
	/// <summary>
	/// The first instance survives scene loads, and any later copy is destroyed at its Start.
	/// </summary>
	public void sounds(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}
}
