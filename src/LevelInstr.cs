/*
 * Picks the race instruction image and objective icon from the saved level number when the scene
 * starts, then hides the instruction image after ten seconds. Levels are grouped by their position
 * in each block of four, so levels 1, 5, 9 and 13 share one look.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInstr : MonoBehaviour {
	public Image inst;
	public Sprite R1;
	public Sprite R2;
	public Sprite R3;
	public Sprite R4;
	public Image kltimage;
	public Sprite knock;
	public Sprite lap;
	public Sprite time;
	// Use this for initialization
	void Start () {





		// LevelNumber is checked first. For example, LevelNumber 6 matches this chain's second
		// branch, so the R2 image and knock icon are shown. If none of the branches match, both
		// images keep whatever sprite they already had.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1 || PlayerPrefs.GetInt ("LevelNumber") == 5 || PlayerPrefs.GetInt ("LevelNumber") == 9 || PlayerPrefs.GetInt ("LevelNumber") == 13) {
			inst.sprite = R1;
			kltimage.sprite = lap;

		} else if (PlayerPrefs.GetInt ("LevelNumber") == 2 || PlayerPrefs.GetInt ("LevelNumber") == 6 || PlayerPrefs.GetInt ("LevelNumber") == 10 || PlayerPrefs.GetInt ("LevelNumber") == 14) {
			inst.sprite = R2;
			kltimage.sprite = knock;
		
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 3 || PlayerPrefs.GetInt ("LevelNumber") == 7 || PlayerPrefs.GetInt ("LevelNumber") == 11 || PlayerPrefs.GetInt ("LevelNumber") == 15) {
			inst.sprite = R3;
			kltimage.sprite = lap;
		
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 4 || PlayerPrefs.GetInt ("LevelNumber") == 8 || PlayerPrefs.GetInt ("LevelNumber") == 12 || PlayerPrefs.GetInt ("LevelNumber") == 16) {
			inst.sprite = R4;
			kltimage.sprite = time ;
		} else if (PlayerPrefs.GetInt ("levelNumberDesert") == 1 || PlayerPrefs.GetInt ("levelNumberDesert") == 5 || PlayerPrefs.GetInt ("levelNumberDesert") == 9 || 
			PlayerPrefs.GetInt ("levelNumberDesert") == 13) {
			inst.sprite = R1;
			kltimage.sprite = lap;

		} else if (PlayerPrefs.GetInt ("levelNumberDesert") == 2 || PlayerPrefs.GetInt ("levelNumberDesert") == 6 || PlayerPrefs.GetInt ("levelNumberDesert") == 10 || 
			PlayerPrefs.GetInt ("levelNumberDesert") == 14) {
			inst.sprite = R2;
			kltimage.sprite = knock;

		} else if (PlayerPrefs.GetInt ("levelNumberDesert") == 3 || PlayerPrefs.GetInt ("levelNumberDesert") == 7 || PlayerPrefs.GetInt ("levelNumberDesert") == 11 ||
			PlayerPrefs.GetInt ("levelNumberDesert") == 15) {
			inst.sprite = R3;
			kltimage.sprite = lap;

		} else if (PlayerPrefs.GetInt ("levelNumberDesert") == 4 || PlayerPrefs.GetInt ("levelNumberDesert") == 8 || PlayerPrefs.GetInt ("levelNumberDesert") == 12 
			|| PlayerPrefs.GetInt ("levelNumberDesert") == 16) {
			inst.sprite = R4;
			kltimage.sprite = time;
		}



		// The instruction image hides after 10 seconds. kltimage stays visible.
		Invoke ("func", 10.0f);
	}

	/// <summary>
	/// Invoke calls this method by its string name, so renaming it breaks the delayed hide without
	/// a compile error.
	/// </summary>
	public void func(){
		inst.gameObject.SetActive (false);
	}



	// Update is called once per frame
	void Update () {

	
	
	}
		


}
