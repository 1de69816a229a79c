/*
 * Settings screen. On Start it writes default volumes on first launch, applies the saved music and
 * effects volumes and the saved quality choice, and labels a recommended quality from the device's
 * memory sizes. The button and slider handlers write changes back to PlayerPrefs.
 */
using UnityEngine;


using UnityEngine.UI;


public class GraphicsSetings : MonoBehaviour {


	public Text RecomendedSettings;
	public GameObject LButton;
	public GameObject MButton;
	public GameObject HButton;
	public Slider music;
	public Slider fxvolume;
	public AudioSource music_playing;


	
	void Start () {
		// firsttime reads 0 until it is set, so the defaults of 0.5 music and 1 effects are
		// written once.
		if(PlayerPrefs.GetInt("firsttime")==0)
		{
			PlayerPrefs.SetInt("firsttime",1);
			PlayerPrefs.SetFloat("music", .5f);
			PlayerPrefs.SetFloat("fxvolume", 1f);
		}
		music.value = PlayerPrefs.GetFloat ("music");
		fxvolume.value = PlayerPrefs.GetFloat ("fxvolume");
		music_playing.volume = PlayerPrefs.GetFloat ("music");
		AudioListener.volume = PlayerPrefs.GetFloat ("fxvolume");
		// Stored Quality codes run opposite to Unity levels: 0 means high (level 3), 1 medium
		// (level 2) and 2 low (level 0). A missing key reads 0, so new installs start on high.
		if(PlayerPrefs.GetInt("Quality")==0)
		{
					

			HighQuality();


		}
		else if(PlayerPrefs.GetInt("Quality")==1)
		{

		
			MedQuality();

		}
		else if(PlayerPrefs.GetInt("Quality")==2)
		{


			LowQuality();
		}
		
		
		
		// Sizes are in megabytes and the first matching branch wins, so a device with 2048 MB
		// graphics memory but 1024 MB system memory is labelled LOW.
		if(((SystemInfo.graphicsMemorySize >= 0 && SystemInfo.graphicsMemorySize <= 256) || SystemInfo.systemMemorySize >= 0 && SystemInfo.systemMemorySize <= 1024))
		{
			RecomendedSettings.text = "LOW ";
		}
		else if((SystemInfo.graphicsMemorySize > 256 && SystemInfo.graphicsMemorySize <= 512) || SystemInfo.systemMemorySize > 1024 &&SystemInfo.systemMemorySize <= 2048)
		{
			RecomendedSettings.text = "MEDIUM ";
		}
		else if(SystemInfo.graphicsMemorySize > 512 || SystemInfo.systemMemorySize > 2048)
		{
			RecomendedSettings.text = "HIGH";
		}
	}
	

	// Update is called once per frame
	void Update () {
	
	}
	public void LowQuality()
	{
		
		QualitySettings.SetQualityLevel (0);
		LButton.GetComponent<Image> ().color = Color.yellow;
		MButton.GetComponent<Image> ().color = Color.white;
		HButton.GetComponent<Image> ().color = Color.white;
		
		PlayerPrefs.SetInt("Quality",2);
	}
	public void MedQuality()
	{
		
		QualitySettings.SetQualityLevel (2);
		LButton.GetComponent<Image> ().color = Color.white;
		MButton.GetComponent<Image> ().color = Color.yellow;
		HButton.GetComponent<Image> ().color = Color.white;
		
		PlayerPrefs.SetInt("Quality",1);
	}
	
	public void HighQuality()
	{	
		QualitySettings.SetQualityLevel(3);
		LButton.GetComponent<Image> ().color = Color.white;
		MButton.GetComponent<Image> ().color = Color.white;
		HButton.GetComponent<Image> ().color = Color.yellow;
		
		PlayerPrefs.SetInt("Quality",0);
		
	}
	public void musicvolumechange(){
		PlayerPrefs.SetFloat("music", music.value);
		music_playing.volume = music.value;
	}
	/// <summary>
	/// AudioListener.volume scales all audio, so this slider also scales the music source on top of
	/// its own volume.
	/// </summary>
	public void fxvolumechange(){
		PlayerPrefs.SetFloat("fxvolume", fxvolume.value);
		AudioListener.volume = PlayerPrefs.GetFloat ("fxvolume");


	}
}
