using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class makingSplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (splashing ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public IEnumerator splashing(){
		// The splash screen stays for five seconds of scaled time.
		yield return new WaitForSeconds (5f);
		SceneManager.LoadScene ("mainmenue");
	}
}
