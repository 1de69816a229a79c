// Stand-in for the sniper kit's gun scripts (global namespace): GunHanddle fires and zooms,
// FPSController and Gun keep the values that GunZoming sets.
using System;
using UnityEngine;

public class GunHanddle : MonoBehaviour {
	/// <summary>The player has fired; cleared when the player's scene starts.</summary>
	public static bool Gunshoot;
	public Camera playerCamera;
	public GameObject bullet;
	public Transform hitPoint;
	public float minFieldOfView = 10;
	public float maxFieldOfView = 60;
	public float zoomStep = 5;

	void Start () {
		Gunshoot = false;
	}
	/// <summary>
	/// The fire button: a ray along the camera; on a hit, OnHit goes to the hit collider's object,
	/// the hit point moves there, on the hit object, and the bullet, which flies to the hit point,
	/// leaves the camera.
	/// </summary>
	public void Shoot () {
		Gunshoot = true;
		RaycastHit hit;
		if (Physics.Raycast (playerCamera.transform.position, playerCamera.transform.forward, out hit)) {
			hit.collider.gameObject.SendMessage ("OnHit");
			hitPoint.SetParent (hit.transform);
			hitPoint.position = hit.point;
			bullet.transform.position = playerCamera.transform.position;
			bullet.SetActive (true);
		}
	}
	/// <summary>1 zooms in a step, -1 out, within the field of view's range.</summary>
	public void ZoomAdjust (int delta) {
		playerCamera.fieldOfView = Math.Clamp (playerCamera.fieldOfView - delta * zoomStep, minFieldOfView, maxFieldOfView);
	}
}

public class FPSController : MonoBehaviour {
	public float delayMouse = 4;
	public int breath;
	public void Holdbreath (int value) {
		breath = value;
	}
}

public class Gun : MonoBehaviour {
	public bool Zooming;
}
