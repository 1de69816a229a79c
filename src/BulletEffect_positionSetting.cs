/*
 * Copies assign_point's position onto this object each frame. Start points assign_point at this
 * object itself, and the first instance becomes the static instance.
 */
using UnityEngine;

public class BulletEffect_positionSetting : MonoBehaviour {
    public static BulletEffect_positionSetting instance;
    public Transform assign_point;
	void Start () {
        assign_point = gameObject.transform;
        if (instance == null)
        {
            instance = this;
        }
	}
	
	void Update () {
       gameObject.transform.position= assign_point.position;
	}
}
