/*
 * Table checks under the job tests: the briefing sprites chosen by the forest and desert level
 * numbers, the level buttons opened by an unlock mark and a level number, each LevelN click saving
 * its number, and sound off silencing every click. Settings are written before Start.Load, since
 * Load runs the first frame.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests {
	public RuleTests () {
		Time.timeScale = 1f;
	}

	[Theory]
	[InlineData (1, 0, "R1", "lap")]
	[InlineData (6, 0, "R2", "knock")]
	[InlineData (11, 0, "R3", "lap")]
	[InlineData (16, 0, "R4", "time")]
	[InlineData (0, 5, "R1", "lap")]
	[InlineData (0, 2, "R2", "knock")]
	[InlineData (0, 15, "R3", "lap")]
	[InlineData (0, 8, "R4", "time")]
	[InlineData (2, 1, "R2", "knock")]
	[InlineData (17, 0, null, null)]
	public void BriefingFollowsTheForestLevelThenTheDesertLevel (int forest, int desert, string rules, string mode) {
		PlayerPrefs.SetInt ("LevelNumber", forest);
		PlayerPrefs.SetInt ("levelNumberDesert", desert);
		Start.Load ("Game");
		LevelInstr briefing = Start.Find<LevelInstr> ();
		Assert.Equal (rules, briefing.inst.sprite?.name);
		Assert.Equal (mode, briefing.kltimage.sprite?.name);
	}

	[Theory]
	[InlineData (0, 0, 0)]
	[InlineData (6, 3, 5)]
	[InlineData (1, 16, 15)]
	public void LevelSelectOpensOneButtonLessThanTheUnlockMark (int lockNumb, int levelNumber, int open) {
		PlayerPrefs.SetInt ("lockNumb", lockNumb);
		PlayerPrefs.SetInt ("LevelNumber", levelNumber);
		Start.Load ("StartScreen");
		GameObject[] buttons = Start.Find<LevelSetting> ().btn;
		for (int i = 0; i < buttons.Length; i++) Assert.Equal (i < open, buttons [i].GetComponent<UnityEngine.UI.Button> ().interactable);
	}

	[Fact]
	public void EachLevelButtonSavesItsOwnNumber () {
		for (int level = 1; level <= 16; level++) {
			PlayerPrefs.SetInt ("levelNumberDesert", 3);
			Start.Load ("StartScreen");
			JobTests.Do ("click Level" + level);
			Assert.Equal (level, PlayerPrefs.GetInt ("LevelNumber"));
			Assert.Equal (0, PlayerPrefs.GetInt ("levelNumberDesert"));
			Assert.Equal ("Game", JobTests.Scene ());
		}
	}

	[Fact]
	public void NoButtonClicksWhileSoundIsOff () {
		PlayerPrefs.SetInt ("SoundOnOff", 1);
		Start.Load ("StartScreen");
		AudioSource menuClick = Start.Find<PlayScreen> ().button, levelClick = Start.Find<LevelSetting> ().button;
		// One pass through the menu, a level, the pause menu and the ending screen; the summed
		// plays must stay 0.
		JobTests.Do ("click play", "click Level1");
		PauseSetting race = Start.Find<PauseSetting> ();
		AudioSource endClick = Start.Find<EndingScreen> ().button;
		JobTests.Do ("click pause", "click Resume", "click LevelSelectBtn");
		Assert.Equal (0, menuClick.plays + levelClick.plays + race.FirstAudio.plays + race.button.plays + endClick.plays);
	}
}
