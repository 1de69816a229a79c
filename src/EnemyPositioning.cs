/*
 * Drives one enemy through a repeating timed cycle once the player's first shot is linked to it.
 * The enemy runs to Pos1, Pos2 and Pos3 in turn, and each stop has crouch, firing and crouch
 * windows measured by timer. Update picks the phase from timer. The firing coroutine fires up to
 * three shots two seconds apart, draining the player's health bar and widening the camera view.
 * hb.stop freezes the cycle and swaps to the death animation. Update and firing share
 * shooting_controlling_bol and forwhile, using them to start each burst once and to cut it short.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyPositioning : MonoBehaviour {
	//positons of enemy
	public GameObject Pos1;
	public GameObject Pos2;
    public GameObject Pos3;
    public Hit_Body hb;
    //bools
    public bool linkedshooting;
    public bool firstshootingon;
    // target is camera
	public Transform target;
	// Move speed of enemy
	public float movementSpeed = 1f;
    //it will change the time
	public float changePosition1 = 15f;
    public float changePosition2 = 30f;
    public float changePosition3 = 45f;
    //animation
	public RuntimeAnimatorController run;
	public RuntimeAnimatorController fire;
	public RuntimeAnimatorController crunchidle;
    public RuntimeAnimatorController death;
    /// <summary>
    /// Seconds spent in the cycle. It only advances inside a phase branch, so it pauses while
    /// linkedshooting is false or hb.stop is true. Time spent running to a position counts against
    /// that position's windows.
    /// </summary>
    public float timer;
    public AudioClip ak47;
    //dealing with health
    public Image health;
    public GameObject trial;
    public bool forwhile;
    public Camera fpscamera;
    public GameObject painimage;
    public GameObject redarrow;
    public GameObject greenarrow;

    /// <summary>
    /// The move and crouch branches set this true, and firing clears it before its first yield. So
    /// only the first StartCoroutine call in a firing window gets past the gate, and later frames
    /// in that window start nothing.
    /// </summary>
    private bool shooting_controlling_bol;
void Start(){
        shooting_controlling_bol = true;
        forwhile = false;
        linkedshooting = false;
    }
	void Update () {
        // Latches linkedshooting; nothing in this class sets it back to false.
        if(firstshootingon && GunHanddle.Gunshoot)
        {
            linkedshooting = true;
        }
        // Runs every frame after the hit. Each phase branch below also requires hb.stop to be
        // false, so the enemy stays where it was when the hit landed.
        if (hb.stop == true)
        {
            trial.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.GetComponent<Animator>().runtimeAnimatorController = death;

        }

        // Hands control from the spline path to the timed cycle below. The spline mover is stopped
        // and disabled so it cannot move the enemy while Update moves it directly.
        if (linkedshooting == true)
        {
            greenarrow.SetActive(false);
            redarrow.SetActive(true);
            gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
            gameObject.GetComponent<SWS.splineMove>().Stop();
            gameObject.GetComponent<SWS.splineMove>().enabled=false;
        }


        // Phase 1 runs while timer is at most changePosition1 (15 by default): crouch before 3 s,
        // fire from 3 s to 12 s, then crouch again.
        if (linkedshooting && hb.stop == false&& timer <= changePosition1)
        {
            timer += Time.deltaTime;
            if (transform.position != Pos1.transform.position)
            {
                shooting_controlling_bol = true;
                trial.SetActive(false);
                gameObject.GetComponent<AudioSource>().enabled = false;
                // MoveTowards lands exactly on the target once it is within one step, which is
                // what lets the arrival check below become true.
                transform.position = Vector3.MoveTowards (transform.position, Pos1.transform.position ,movementSpeed * Time.deltaTime);
                gameObject.GetComponent<Animator>().runtimeAnimatorController = run;
                transform.LookAt(Pos1.transform.position);
            }

            else if (transform.position == Pos1.transform.position)
            {
                if (timer < 3f)
                {
                    transform.LookAt(target.position);
                    shooting_controlling_bol = true;
                    forwhile = false;
                    trial.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = crunchidle;
                }
                else if (timer > 3f && timer< 12f)
                {
                    transform.LookAt(target.position);
                    if (shooting_controlling_bol)
                    {
                        forwhile = true;

                        StartCoroutine(firing());
                    }
                    
                }
                else if (timer >= 12f)
                {
                    shooting_controlling_bol = true;
                    transform.LookAt(target.position);
                    forwhile = false;
                    trial.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = crunchidle;
                }
            }
        }

        else if (linkedshooting && hb.stop == false && timer >13 && timer <= changePosition2)
        {
            timer += Time.deltaTime;
            if (transform.position != Pos2.transform.position)
            {
                shooting_controlling_bol = true;
                trial.SetActive(false);
                gameObject.GetComponent<AudioSource>().enabled = false;
                transform.position = Vector3.MoveTowards(transform.position, Pos2.transform.position, movementSpeed * Time.deltaTime);
                gameObject.GetComponent<Animator>().runtimeAnimatorController = run;
                transform.LookAt(Pos2.transform.position);
            }

            else if (transform.position == Pos2.transform.position)
            {
                if (timer < 19f)
                {
                    shooting_controlling_bol = true;
                    transform.LookAt(target.position);
                    forwhile = false;
                    trial.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = crunchidle;
                }
                else if (timer > 20 && timer < 27f)
                {
                    transform.LookAt(target.position);
                    if (shooting_controlling_bol)
                    {
                        forwhile = true;
                        StartCoroutine(firing());
                    }
                }

                else if (timer >= 27f)
                {
                    shooting_controlling_bol = true;
                    transform.LookAt(target.position);
                    forwhile = false;
                    trial.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = crunchidle;
                }
            }
        }

        else if (linkedshooting == true && hb.stop == false && timer < changePosition3)
        {
            timer += Time.deltaTime;
            if (transform.position != Pos3.transform.position)
            {
                trial.SetActive(false);
                gameObject.GetComponent<AudioSource>().enabled = false;
                transform.position = Vector3.MoveTowards(transform.position, Pos3.transform.position, movementSpeed * Time.deltaTime);
          
                gameObject.GetComponent<Animator>().runtimeAnimatorController = run;
                transform.LookAt(Pos3.transform.position);
            }

            else if (transform.position == Pos3.transform.position)
            {
                if (timer < 38f)
                {
                    shooting_controlling_bol = true;
                    transform.LookAt(target.position);
                    forwhile = false;
                    trial.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = crunchidle;
                }

                else if (timer >= 38f && timer < 42f)
                {
                    transform.LookAt(target.position);
                    if (shooting_controlling_bol)
                    {
                        forwhile = true;
                        StartCoroutine(firing());
                    }

                }

                else if (timer >= 42f)
                {
                    
                    shooting_controlling_bol = true;
                    transform.LookAt(target.position);
                    forwhile = false;
                    trial.SetActive(false);
                    gameObject.GetComponent<AudioSource>().enabled = false;
                    gameObject.GetComponent<Animator>().runtimeAnimatorController = crunchidle;
                }

            }
            // Wrapping to 0 sends the next frame back into phase 1, so the enemy runs from Pos3 to
            // Pos1 and the cycle repeats.
            if (timer >= 45)
            {
                timer = 0;
            }

            
        }


    



    }

	/// <summary>
	/// Fires up to three shots two seconds apart in scaled time. It stops early if a crouch branch
	/// clears forwhile or the enemy is hit.
	/// </summary>
	IEnumerator firing(){
        if (shooting_controlling_bol)
        {
            shooting_controlling_bol = false;
            int count = 0;
            while ((count < 3 && forwhile==true) && hb.stop == false)
            {
                count++;
                gameObject.GetComponent<AudioSource>().enabled = true;
                trial.SetActive(true);
                gameObject.GetComponent<Animator>().runtimeAnimatorController = fire;

                // Damage per shot depends on the level: 0.1 of the bar for levels 1 to 5 and for
                // any level outside 1 to 10, and 0.2 for levels 6 to 10. For example, on level 7 a
                // full three-shot burst removes about 0.6 of the bar.
                if (GameScene_controller.levelplaying >= 1 && GameScene_controller.levelplaying <= 5)
                {
                    health.fillAmount = health.fillAmount - 0.1f;
                }
                else if
                 (GameScene_controller.levelplaying >= 6 && GameScene_controller.levelplaying <= 10)
                {
                    health.fillAmount = health.fillAmount - 0.2f;
                }
                else
                {
                    health.fillAmount = health.fillAmount - 0.1f;
                }
               
                // Each shot widens the view by 3 degrees; nothing in this class narrows it again.
                fpscamera.fieldOfView = fpscamera.fieldOfView + 3;

                painimage.SetActive(true);
                StartCoroutine(painscreen());
                // Image.fillAmount is clamped to 0..1 when set, so a subtraction that overshoots
                // still stores 0 and sets GameScene_controller.death.
                if (health.fillAmount == 0)
                {
                    GameScene_controller.death = true;
                }
                yield return new WaitForSeconds(2f);
            }


        }
	}
    /// <summary>
    /// Hides the pain overlay half a second of scaled time after each shot shows it.
    /// </summary>
    IEnumerator painscreen()
    {
        yield return new WaitForSeconds(.5f);
        painimage.SetActive(false);
    }
}
