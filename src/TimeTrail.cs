/*
 * Counts down a two-minute timer on the timed levels (4, 8, 12 and 16) and shows it as mm:ss text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeTrail : MonoBehaviour {
	public Text timing;
	private float timer;
	private int minutes, seconds;



	// Use this for initialization
	void Start () {
		timer = 120.0f;
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("LevelNumber") == 4 || PlayerPrefs.GetInt ("LevelNumber") == 8 || PlayerPrefs.GetInt ("LevelNumber") == 12 || PlayerPrefs.GetInt ("LevelNumber") == 16) {

			timer -= Time.deltaTime;

			// For example, timer 75.5 gives 1 minute and 15 seconds, shown as "01:15".
			minutes = (int)(timer / 60f);
			seconds = (int)(timer % 60f);

			timing.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		}
		
	
	}
}
