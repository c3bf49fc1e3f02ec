/*
 * Handles in-race pause, resume, restart, quit and menu buttons, and keeps ad banners in step with
 * each state. Pausing sets timeScale to a tiny value and requests a medium banner. Every exit path
 * restores timeScale to 1 and clears the banners, and resume or staying in the race brings back
 * the small banner.
 */
using UnityEngine;

public class PauseSetting : MonoBehaviour {


	public Canvas RCCCanvas;
	public Canvas pauseCanvas;
	public Canvas QuitCanvas;
	public AudioSource button;
	public AudioSource FirstAudio;


	// Update is called once per frame
	void Update () {
		// GetKey stays true on every frame the key is held, so these calls repeat each of those
		// frames.
		if (Input.GetKey ("escape")) {
			// 0.0001 nearly freezes time-scaled motion. It is the same value used by pause.
			Time.timeScale = 0.0001f;
			QuitCanvas.enabled = true;
			GoogleMobileAdsDemoScript.instance.RequestMediumBanner ();
		}
	}

	void Start(){
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			FirstAudio.Play();
		}
		GoogleMobileAdsDemoScript.instance.RequestSmallBanner ();

	}

	public void RemoveAllBanner2(){

		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();



	}

	public void pause () {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		Time.timeScale = 0.0001f;

		RCCCanvas.enabled = false;
		pauseCanvas.enabled = true;
		GoogleMobileAdsDemoScript.instance.Winner ();
		GoogleMobileAdsDemoScript.instance.RequestMediumBanner ();
	}

	public void Restart () {

		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Time.timeScale = 1f;
		// Reloads the current scene. The banner removal after it still runs within this same call.
		Application.LoadLevel (Application.loadedLevel); 
		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();

	}

	public void Resume () {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Time.timeScale = 1f;
		RCCCanvas.enabled = true;
		pauseCanvas.enabled = false;
		// The medium pause banner is removed before the small in-race banner is requested again.
		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();
		GoogleMobileAdsDemoScript.instance.RequestSmallBanner ();
	

	}

	public void MainMenu () {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Time.timeScale = 1f;
		// Sets a flag in PlayerPrefs for the next scene to read.
		PlayerPrefs.SetInt ("DestroyBackground",1);
		Application.LoadLevel ("Loading");
		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();

	}




	public void YesBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("DestroyBackground",1);
		Application.LoadLevel ("StartScreen");
		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();
	}

	public void NoBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Time.timeScale = 1f;
		QuitCanvas.enabled = false;
		GoogleMobileAdsDemoScript.instance.RemoveAllBanner ();
		GoogleMobileAdsDemoScript.instance.RequestSmallBanner ();
	}


}
