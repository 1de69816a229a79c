/*
 * Reacts when the bullet's trigger touches an object tagged Enemy or Enemy1. It hides the bullet
 * mesh and trail, turns on camera shake and blood effects, and raises the static flags other
 * scripts poll. If the touched collider carries Hit_Head or Hit_Body, the owning character gets
 * the death animator controller, the hit sound plays and GameScene_controller.complete is set. Two
 * seconds later cam_back activates dada and plays the camera's DOTween animations with a fixed id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class After_bullet_hit : MonoBehaviour {
    public GameObject parent;
    public GameObject dada;
    public GameObject cameraas;
    /// <summary>
    /// Polled by bulletGo to stop steering the bullet; it is reset in Start so each new bullet
    /// begins homing again.
    /// </summary>
    public static bool bullet_will_follow;

    public GameObject bloood_effects;
    public RuntimeAnimatorController death;
    /// <summary>
    /// Makes the kill logic run once per bullet and is never cleared. Because the head check runs
    /// first, a collider with both Hit_Head and Hit_Body is handled as a head hit.
    /// </summary>
    bool hitHandled;
    void Start () {
        bullet_will_follow = false;
	}
	
	void Update () {
	}

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag =="Enemy"|| col.gameObject.tag == "Enemy1")
        {
            hostage.bachi_chal_pari = true;
            bullet_will_follow = true;
            if (Hit_Head.hitfrhead)
            {
                GameScene_controller.headshotcontroling = true;
            }
            parent.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().enabled = false;
            parent.GetComponent<TrailRenderer>().enabled = false;
            cameraas.GetComponent<CameraShake>().enabled = true;
            bloood_effects.SetActive(true);
            // Restores normal speed after the slow motion that bulletGo sets.
            Time.timeScale = 1;
            if (col.transform.GetComponent<Hit_Head>() != null && !hitHandled)
            {
                hitHandled = true;
                idletorun.sahi_hit = false;
                GunHanddle.Gunshoot = false;
                idletorun.audiancerunagain = true;
                col.transform.GetComponent<Hit_Head>().parent.GetComponent<Animator>().enabled = true;
                Time.timeScale = 1;
                gameObject.GetComponent<AudioSource>().Play();
                col.transform.GetComponent<Hit_Head>().parent.GetComponent<Animator>().runtimeAnimatorController = death;
                GameScene_controller.complete = true;
                StartCoroutine(cam_back());
            
            }
            if (col.transform.GetComponent<Hit_Body>() != null && !hitHandled)
            {
                idletorun.sahi_hit = false;
                hitHandled = true;
                GunHanddle.Gunshoot = false;
                idletorun.audiancerunagain = true;
                col.transform.GetComponent<Hit_Body>().parent.GetComponent<Animator>().enabled = true;
                gameObject.GetComponent<AudioSource>().Play();
                col.transform.GetComponent<Hit_Body>().parent.GetComponent<Animator>().runtimeAnimatorController = death;
                Time.timeScale = 1;
                GameScene_controller.complete = true;
                StartCoroutine(cam_back());
            }
        }

    }

    public IEnumerator cam_back()
    {
        yield return new WaitForSeconds(2);
        dada.SetActive(true);
        cameraas.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayAllById("1.3");
    }
}
