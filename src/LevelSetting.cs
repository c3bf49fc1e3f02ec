/*
 * Drives the level-select screen. On start it raises the saved unlock count to at least the last
 * chosen level and enables that many level buttons. Each LevelN handler stores its level number in
 * PlayerPrefs, shows the loading canvas and loads the Game scene, where scripts such as LevelInstr
 * and TimeTrail read the stored number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSetting : MonoBehaviour {
	/// <summary>
	/// Buttons in level order. Start enables indices 0 to lockNumb-2, so the array needs at least
	/// lockNumb-1 entries or indexing throws.
	/// </summary>
	public GameObject [] btn;

	int LevelNumber;

	public AudioSource button;
	int lockNumb;
	int levelNumberDesert;
	int lockNumbDesert;

	// Use this for initialization
	public Canvas loading;
	void Start () {
		// Logs both unlock counters to the console for inspection.
		print ("lockNumb     " + PlayerPrefs.GetInt ("lockNumb"));
		print ("lockNumbDesert     " + PlayerPrefs.GetInt ("lockNumbDesert"));
		// Keeps lockNumb from being lower than the level last played. For example, if lockNumb is
		// 2 and LevelNumber is 5, lockNumb becomes 5.
		if (PlayerPrefs.GetInt ("lockNumb") < PlayerPrefs.GetInt ("LevelNumber")) {
			PlayerPrefs.SetInt ("lockNumb", PlayerPrefs.GetInt ("LevelNumber"));
		}

		// With lockNumb 5 the loop runs for i = 0 to 3 and enables four buttons. If lockNumb is 0
		// or 1, no buttons are enabled.
		for (int i = 0; i < PlayerPrefs.GetInt ("lockNumb")-1; i++) {

			btn [i].GetComponent<Button> ().interactable = true;

		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every LevelN handler repeats this sequence and differs only in the number stored.
	/// </summary>
	public void Level1() {

		// A SoundOnOff value of 0 means sound is on, matching the toggle in PlayScreen.
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 1);
		// Zeroing the desert key keeps it outside 1–16, so LevelInstr's desert branches cannot
		// match.
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		// The loading canvas is enabled before the load so it stays visible while the Game scene
		// comes up.
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}

	/// <summary>
	/// Same as Level1, storing 2.
	/// </summary>
	public void Level2() {

		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 2);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");




	}

	public void Level3() {

		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 3);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");




	}

	public void Level4() {

		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 4);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}

	public void Level5() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 5);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}



	public void Level6() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 6);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");



	}
	/// <summary>
	/// Same as Level1, storing 7.
	/// </summary>
	public void Level7() {

		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 7);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level8() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 8);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level9() {

		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 9);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level10() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 10);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");



	}
	public void Level11() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 11);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level12() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 12);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level13() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 13);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level14() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 14);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	public void Level15() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}

		PlayerPrefs.SetInt ("LevelNumber", 15);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");


	}
	/// <summary>
	/// Same as Level1, storing 16, which is a timed level for TimeTrail.
	/// </summary>
	public void Level16() {
		if(PlayerPrefs.GetInt("SoundOnOff")== 0){
			button.Play();
		}
		PlayerPrefs.SetInt ("LevelNumber", 16);
		PlayerPrefs.SetInt ("levelNumberDesert", 0);
		loading.enabled = true;
		Application.LoadLevel ("Game");

	}
}
