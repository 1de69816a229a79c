/*
 * Stages a level scene. When this object first hits a Civilian, enemy9policeman1 is halted in the
 * idle animation; eight seconds later the briefcases swap and both characters walk at speeds 2 and
 * 1. Hitting an Enemy halts level9enemy and turns off this object's collider, which ends further
 * collision events. Once GunHanddle.Gunshoot is set, the object destroys itself, which also stops
 * a pending briefcase swap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemybaheviourlevel9 : MonoBehaviour {
    public RuntimeAnimatorController moveidle;
    public RuntimeAnimatorController walking;
    public GameObject enemy9policeman1;
    public GameObject level9enemy;
    public GameObject breifcase1;
    public GameObject breifcase2;
    public bool andyajj;
    public bool andyajj2;
    public IEnumerator breifcaseChange()
    {
        yield return new WaitForSeconds(8);
        breifcase1.SetActive(false);
        breifcase2.SetActive(true);
        enemy9policeman1.GetComponent<SWS.splineMove>().ChangeSpeed(2);
        enemy9policeman1.GetComponent<Animator>().runtimeAnimatorController = walking;
        level9enemy.GetComponent<SWS.splineMove>().ChangeSpeed(1);
        level9enemy.GetComponent<Animator>().runtimeAnimatorController = walking;
    }

    void Start()
    {
        andyajj = true;
        andyajj2 = true;
    }
	void Update () {
        if(GunHanddle.Gunshoot)
        {
            Destroy(this.gameObject);
        }
	}
    private void OnCollisionEnter(Collision col)
    {
        // andyajj makes this branch run once, so repeated contacts do not restart the eight-second
        // wait.
        if (col.gameObject.tag == "Civilian" && andyajj)
        {
            andyajj = false;
            enemy9policeman1.GetComponent<Animator>().runtimeAnimatorController = moveidle;
            enemy9policeman1.GetComponent<SWS.splineMove>().ChangeSpeed(0.0001f);
            StartCoroutine(breifcaseChange());
        }

        // Unlike the civilian branch, this has no one-shot guard, but the collider is switched
        // off right after, so a running briefcase change still completes.
        if (col.gameObject.tag == "Enemy")
        {
            andyajj2 = false;
            level9enemy.GetComponent<Animator>().runtimeAnimatorController = moveidle;
            level9enemy.GetComponent<SWS.splineMove>().ChangeSpeed(0.0001f);
            GetComponent<Collider>().enabled = false;
        }
    }
}
