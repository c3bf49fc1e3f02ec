using UnityEngine;

/// <summary>
/// Race-result screen; its button goes back to level select of the same environment.
/// </summary>
public class EndingScreen : MonoBehaviour {
	// Read and cleared by PlayScreen, which then opens on level select.
	public static bool levelbool;
	public AudioSource button;

	public void LevelSelectBtn() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		Time.timeScale = 1f;
		levelbool = true;
		PlayerPrefs.SetInt ("DestroyBackground",1);
		Application.LoadLevel ("StartScreen");
	}
}
