/*
 * Hides bodydisapera each frame once GameScene_controller.complete is set.
 */
using UnityEngine;

public class frdisapperaring : MonoBehaviour {
    public  GameObject bodydisapera;

	void Start () {
		
	}
	
	void Update () {
        if (GameScene_controller.complete == true)
        {
            bodydisapera.SetActive(false);
        }
	}
}
