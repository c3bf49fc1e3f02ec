/*
 * Runs the start menu canvases: start, environment choice, level list, quit prompt and loading. It
 * also handles the sound toggle stored in PlayerPrefs under SoundOnOff. Buttons swap which canvas
 * is enabled. The environment choice is saved as EnvNumb (1 desert, 0 forest) and decides which
 * level group is shown. When EndingScreen.levelbool is set on start, the menu reopens straight
 * onto the level list.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayScreen : MonoBehaviour {
	public Canvas StartCanvas, LevelCanvas, QuitCanvas,LoadingCanvas,EnviorCanvas;
	static int SoundOnOff;
	public AudioSource button;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject LevelForest;
	public GameObject LevelDesert;

	void Start () {
		SoundOnOff = 0;
		// Writing back the current value makes sure the key exists, defaulting to 0 (sound on) the
		// first time.
		PlayerPrefs.SetInt ("SoundOnOff", PlayerPrefs.GetInt ("SoundOnOff"));

		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			soundon.SetActive (true);
			soundoff.SetActive (false);

		} else if (PlayerPrefs.GetInt ("SoundOnOff") == 1) {
			soundon.SetActive (false);
			soundoff.SetActive (true);

		}
		// The flag is cleared here, so only the first start after it is set skips the start
		// canvas.
		if(EndingScreen.levelbool){
			EndingScreen .levelbool = false;
			// EnvNumb 1 shows the desert level group and 0 shows the forest group. Any other value
			// leaves both as they were.
			if (PlayerPrefs.GetInt ("EnvNumb") == 1) {
				LevelCanvas.enabled = true;
				LevelForest.SetActive (false);
				LevelDesert.SetActive (true);
			} else if (PlayerPrefs.GetInt ("EnvNumb") == 0) {
				LevelCanvas.enabled = true;
				LevelDesert.SetActive (false);
				LevelForest.SetActive (true);
			}
		}else{
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = true;

		}

	}
	void Update(){
		// Escape hides every other canvas and shows only the quit prompt.
		if (Input.GetKey ("escape")) {
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = false;
			LevelCanvas.enabled = false;
			EnviorCanvas.enabled = false;
			QuitCanvas.enabled = true;
		}
	}

	public void YesBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		
		Application.Quit();
	}
	public void NoBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		QuitCanvas.enabled = false;
		StartCanvas.enabled = true;
		LoadingCanvas.enabled = false;
		LevelCanvas.enabled = false;
		EnviorCanvas.enabled = false;

	}
	public void play() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		StartCanvas.enabled = false;
		LevelCanvas.enabled = true;

	}

	public void LevelbackBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		EnviorCanvas.enabled = true;
		LevelCanvas.enabled = false;

	}

	/// <summary>
	/// Only enables StartCanvas and leaves the other canvases unchanged.
	/// </summary>
	public void TruckbackBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		StartCanvas.enabled = true;

	}

	public void EnviorbackBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		EnviorCanvas.enabled = false;
		StartCanvas.enabled = true;

	}


	public void Rate() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.race.desert.apps");

	}

	public void MoreGames() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}
	/// <summary>
	/// Saves the desert choice so it can be restored after a race when EndingScreen.levelbool is
	/// set.
	/// </summary>
	public void SandEnvior() {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			button.Play ();
		}
		PlayerPrefs.SetInt ("EnvNumb", 1);
		EnviorCanvas.enabled = false;
		LevelCanvas.enabled = true;
		LevelDesert.SetActive (true);
		LevelForest.SetActive (false);

	}
	public void forestEnvior() {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			button.Play ();
		}
		PlayerPrefs.SetInt ("EnvNumb", 0);
		EnviorCanvas.enabled = false;
		LevelCanvas.enabled = true;
		LevelForest.SetActive (true);
		LevelDesert.SetActive (false);

	}

	public void JeepSelectBtn(){

		EnviorCanvas.enabled = true;
		StartCanvas.enabled = false;
	
	}

	/// <summary>
	/// Flips SoundOnOff between 0 and 1 and swaps the icons. The click sound plays only when
	/// turning sound on, since it was off before.
	/// </summary>
	public void soud() {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			soundon.SetActive (false);
			soundoff.SetActive (true);
			PlayerPrefs.SetInt ("SoundOnOff", 1);
		} else if (PlayerPrefs.GetInt ("SoundOnOff") == 1) {
			button.Play();
			soundon.SetActive (true);
			soundoff.SetActive (false);
			PlayerPrefs.SetInt ("SoundOnOff", 0);
		}

	}

	/// <summary>
	/// Shows an interstitial ad, then clears the banners.
	/// </summary>
	public void AdInsterStart() {
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();
	}
}
