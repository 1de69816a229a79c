/*
 * Connects a UI slider to sniper zoom. zooo steps the GunHanddle zoom up or down by comparing the
 * slider with its previous value, and ZoomOnOff switches the scope overlay, the gun's Zooming flag
 * and the controller's delayMouse at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunZoming : MonoBehaviour {
	

	
	public Slider scroll;
	
	private GunHanddle gunHanddle;
	
	private FPSController FPSmotor;
	public Gun gunZooom;
	
	float lastvalueScroll ;
	public GameObject scopeee;
	
	
	public GameObject Gun1;
	
	public GameObject Gun2;
	public GameObject[] diferent_snipers;

	public GameObject scope;
	public Sprite[] scopeimages ;
	
	public FPSController fpsss;
	// Use this for initialization
	
	void Start () {
		lastvalueScroll = scroll.value;
	}
	

	void Awake () {

		gunHanddle = GetComponent<GunHanddle>();
		FPSmotor = GetComponent<FPSController>();
	}
	
	
	public void Update () {

		
		// Because lastvalueScroll is reset every frame, zooo compares against the value at the
		// last Update, and any slider event that does not raise the value zooms out.
		lastvalueScroll = scroll.value;
		FPSmotor.Holdbreath(0);
	}
	
	
	public void zooo () {
		if (scroll.value > lastvalueScroll) {
			
			gunHanddle.ZoomAdjust(1);
			lastvalueScroll = scroll.value;
		}
		else
		{
			gunHanddle.ZoomAdjust(-1);
			lastvalueScroll = scroll.value;
		}
	}
	
	public void ZoomOnOff()
	{
		// A value of 0 or below counts as unzoomed.
		if(scroll.value <= 0)
		{
			fpsss.delayMouse = 4;
			gunZooom.Zooming = false;
			scopeee.SetActive (false);
		}
		else
		{
			fpsss.delayMouse = 20;
			gunZooom.Zooming = true;
			scopeee.SetActive (true);
		}
	}
}
