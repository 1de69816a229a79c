/*
 * Reacts to this object's collisions according to GameScene_controller.levelplaying. On level 3,
 * any collision sets GameScene_controller.death and level3explosion. On level 5, a car is slowed
 * almost to a stop, level5enemy appears after 2 s, and level5car resumes at speed 5 two seconds
 * later. On level 8, hitting a civilian makes level8enemy shoot, gives the civilian the death
 * controller and sets GameScene_controller.death. Touching an Enemy-tagged object raises
 * level3explosion on any level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class detectingcollisions : MonoBehaviour {
    public GameObject level5enemy;
    public GameObject level8enemy;
    public GameObject level5car;
    public RuntimeAnimatorController shoot;
    public RuntimeAnimatorController death;
    public static bool level3explosion = false;
    void Start () {
        level3explosion = false;
	}
	
	void Update () {

	}
    private void OnCollisionEnter(Collision col)
    {
        if (GameScene_controller.levelplaying == 3)
        {
            GameScene_controller.death = true;
            level3explosion = true;
        }
        if (GameScene_controller.levelplaying == 5 && col.gameObject.tag == "car")
        {
           
            col.gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0.000001f);
            StartCoroutine(manout_carstart());
           
        }

        if (GameScene_controller.levelplaying == 8 && col.gameObject.tag == "Civilian")
        {
            level8enemy.GetComponent<Animator>().runtimeAnimatorController = shoot;
            level8enemy.GetComponent<AudioSource>().enabled = true;
            col.gameObject.GetComponent<Animator>().runtimeAnimatorController = death;
            GameScene_controller.death = true;
        }

        if (col.gameObject.tag == "Enemy")
        {
            level3explosion = true;
        }
    }
    public IEnumerator manout_carstart()
    {
        yield return new WaitForSeconds(2);
        level5enemy.SetActive(true);
        yield return new WaitForSeconds(2);
     
        level5car.GetComponent<SWS.splineMove>().ChangeSpeed(5);
    }
}
