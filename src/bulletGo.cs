/*
 * Homes the bullet on target each frame until After_bullet_hit sets bullet_will_follow. Start
 * drops the time scale to 0.2. After two real seconds, speed rises to 90 for a teezbullet-tagged
 * object or 34 otherwise, and the time scale rises to 0.8. The wait uses WaitForSecondsRealtime so
 * the slow motion does not stretch it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bulletGo : MonoBehaviour {

    public Transform target;
    public bool RotaControll;
    public float speed;
    public static bulletGo instance;
    public void Start()
    {
        Time.timeScale = 0.2f;
        speed = 6;
        StartCoroutine(bulletspeed());
    }
    void Update ()
    {
        float step = speed * Time.deltaTime;
        if (After_bullet_hit.bullet_will_follow == false)
        {
            transform.LookAt(target);
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
		
	}

    public IEnumerator bulletspeed()
    {
        yield return new WaitForSecondsRealtime(2);
        if (gameObject.tag == "teezbullet")
        {
            speed = 90;
            Time.timeScale = .8f;
        }
        else
        {
            speed = 34;
            Time.timeScale = .8f;
        }
    }
}
