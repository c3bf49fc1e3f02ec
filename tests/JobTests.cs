using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, through the scenes as the start builds them.
public class JobTests {
	/// <summary>
	/// Never reset between tests, so checks compare interstitial counts with the count read at the
	/// start of the test.
	/// </summary>
	static GoogleMobileAdsDemoScript ads = GoogleMobileAdsDemoScript.instance;

	public JobTests () {
		Time.timeScale = 1f;
		Application.hasQuit = false;
	}

	internal static void Do (params string[] commands) {
		// A refused command fails the test, with the command itself as the message.
		foreach (string command in commands) Assert.True (Start.Command (command), command);
	}

	internal static string Scene () {
		return Application.scenes [Application.loadedLevel].name;
	}

	[Fact]
	public void MainMenuOpensWithTheSavedSoundIcon () {
		PlayerPrefs.SetInt ("SoundOnOff", 1);
		Start.Load ("StartScreen");
		PlayScreen menu = Start.Find<PlayScreen> ();
		Assert.True (menu.StartCanvas.enabled);
		Assert.False (menu.LoadingCanvas.enabled);
		// SoundOnOff 1 is the off setting, so the off icon must show.
		Assert.False (menu.soundon.activeSelf);
		Assert.True (menu.soundoff.activeSelf);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (0)]
	public void EndingScreenReturnsToLevelSelectOfTheSameEnvironment (int envNumb) {
		PlayerPrefs.SetInt ("EnvNumb", envNumb);
		PlayerPrefs.SetInt ("SoundOnOff", 0);
		Start.Load ("Game");
		// The value that pause uses, set after the load frame, so the click must restore full
		// speed.
		Time.timeScale = 0.0001f;
		// Kept across the scene change: loading clears GameObject.all, but this reference still
		// counts the play.
		AudioSource click = Start.Find<EndingScreen> ().button;
		Do ("click LevelSelectBtn");
		PlayScreen menu = Start.Find<PlayScreen> ();
		Assert.Equal ("StartScreen", Scene ());
		Assert.Equal (1, click.plays);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("DestroyBackground"));
		// The menu must open on level select and clear levelbool within the click's single frame.
		Assert.True (menu.LevelCanvas.enabled);
		Assert.Equal (envNumb == 1, menu.LevelDesert.activeSelf);
		Assert.Equal (envNumb == 0, menu.LevelForest.activeSelf);
		Assert.False (EndingScreen.levelbool);
	}

	[Fact]
	public void MenuMovesBetweenCanvases () {
		Start.Load ("StartScreen");
		PlayScreen menu = Start.Find<PlayScreen> ();
		Do ("click play");
		Assert.False (menu.StartCanvas.enabled);
		Assert.True (menu.LevelCanvas.enabled);
		Do ("click LevelbackBtn");
		Assert.True (menu.EnviorCanvas.enabled);
		Assert.False (menu.LevelCanvas.enabled);
		Do ("click SandEnvior");
		// SandEnvior saves 1 and forestEnvior saves 0, the same EnvNumb values the ending test
		// uses for desert and forest.
		Assert.Equal (1, PlayerPrefs.GetInt ("EnvNumb"));
		Assert.False (menu.EnviorCanvas.enabled);
		Assert.True (menu.LevelCanvas.enabled);
		Assert.True (menu.LevelDesert.activeSelf);
		Assert.False (menu.LevelForest.activeSelf);
		Do ("click forestEnvior");
		Assert.Equal (0, PlayerPrefs.GetInt ("EnvNumb"));
		Assert.True (menu.LevelForest.activeSelf);
		Assert.False (menu.LevelDesert.activeSelf);
		Do ("click EnviorbackBtn");
		Assert.False (menu.EnviorCanvas.enabled);
		Assert.True (menu.StartCanvas.enabled);
		Do ("click JeepSelectBtn");
		Assert.True (menu.EnviorCanvas.enabled);
		Assert.False (menu.StartCanvas.enabled);
		Do ("click TruckbackBtn");
		Assert.True (menu.StartCanvas.enabled);
	}

	[Fact]
	public void MenuEscapeLeavesOnlyTheQuitPrompt () {
		Start.Load ("StartScreen");
		PlayScreen menu = Start.Find<PlayScreen> ();
		// Escape is pressed from the level canvas, and every other canvas must close.
		Do ("click play", "key escape");
		Assert.True (menu.QuitCanvas.enabled);
		Assert.False (menu.StartCanvas.enabled || menu.LevelCanvas.enabled || menu.EnviorCanvas.enabled || menu.LoadingCanvas.enabled);
		Do ("click NoBtn");
		Assert.False (menu.QuitCanvas.enabled);
		Assert.True (menu.StartCanvas.enabled);
		Assert.False (Application.hasQuit);
		Do ("key escape", "click YesBtn");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void SoundToggleFlipsTheSettingAndTheClicks () {
		PlayerPrefs.SetInt ("SoundOnOff", 0);
		Start.Load ("StartScreen");
		PlayScreen menu = Start.Find<PlayScreen> ();
		// With SoundOnOff 0 at the start, the first soud switches sound off, so the play click
		// after it must not play.
		Do ("click soud", "click play");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundOnOff"));
		Assert.True (menu.soundoff.activeSelf);
		Assert.False (menu.soundon.activeSelf);
		Assert.Equal (0, menu.button.plays);
		Do ("click soud");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundOnOff"));
		Assert.True (menu.soundon.activeSelf);
		Assert.False (menu.soundoff.activeSelf);
		Assert.Equal (1, menu.button.plays);
		Do ("click play");
		Assert.Equal (2, menu.button.plays);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStore () {
		Start.Load ("StartScreen");
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// OpenURL prints "open " and the address; the output is captured, and Console.Out is
		// restored in finally even if a command fails.
		Console.SetOut (output);
		try {
			Do ("click Rate", "click MoreGames");
		} finally {
			Console.SetOut (console);
		}
		Assert.Contains ("store/apps/details?id=", output.ToString ());
		Assert.Contains ("store/apps/developer?id=", output.ToString ());
	}

	[Fact]
	public void AdInsterStartShowsAnInterstitialAndRemovesBanners () {
		Start.Load ("StartScreen");
		// A banner is put up first so that its removal shows.
		ads.RequestSmallBanner ();
		int shown = ads.interstitials;
		Do ("click AdInsterStart");
		Assert.Equal (shown + 1, ads.interstitials);
		Assert.Equal ("none", ads.banner);
	}

	[Fact]
	public void LevelButtonSavesTheForestLevelAndLoadsTheRace () {
		PlayerPrefs.SetInt ("lockNumb", 2);
		// These settings expect lockNumb raised to 4 on load and btn[0..3], Level2 to Level4,
		// open.
		PlayerPrefs.SetInt ("LevelNumber", 4);
		PlayerPrefs.SetInt ("levelNumberDesert", 3);
		PlayerPrefs.SetInt ("SoundOnOff", 0);
		Start.Load ("StartScreen");
		LevelSetting levels = Start.Find<LevelSetting> ();
		Assert.Equal (4, PlayerPrefs.GetInt ("lockNumb"));
		Assert.All (levels.btn [..3], b => Assert.True (b.GetComponent<Button> ().interactable));
		Assert.All (levels.btn [3..], b => Assert.False (b.GetComponent<Button> ().interactable));
		// levels still refers to the cleared menu's script, so its button and loading canvas can
		// be read after Game loads.
		Do ("click Level7");
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal (0, PlayerPrefs.GetInt ("levelNumberDesert"));
		Assert.Equal (1, levels.button.plays);
		Assert.True (levels.loading.enabled);
		Assert.Equal ("Game", Scene ());
	}

	[Fact]
	public void BriefingShowsTheLevelRulesThenHides () {
		// The desert level is left over from earlier tests; a nonzero forest level decides, as
		// RuleTests shows for forest 2 with desert 1.
		PlayerPrefs.SetInt ("LevelNumber", 2);
		Start.Load ("Game");
		LevelInstr briefing = Start.Find<LevelInstr> ();
		Assert.Equal ("R2", briefing.inst.sprite.name);
		Assert.Equal ("knock", briefing.kltimage.sprite.name);
		// 98 frames, then 2 more: the briefing must still show 9.8 s after the load frame and be
		// gone at 10 s.
		Do ("wait 9.8");
		Assert.True (briefing.inst.gameObject.activeSelf);
		Do ("wait 0.2");
		Assert.False (briefing.inst.gameObject.activeSelf);
	}

	[Fact]
	public void CountdownOrbitsThePlayerThenStartsTheRace () {
		PlayerPrefs.SetInt ("LevelNumber", 1);
		Start.Load ("Game");
		camRotation countdown = Start.Find<camRotation> ();
		// The player stays at the origin, and the camera starts at (0, 3, -8), about 8.54 away.
		Transform camera = countdown.transform, player = GameObject.FindGameObjectWithTag ("Player").transform;
		Vector3 before = camera.position;
		Assert.True (countdown.StartImage.activeSelf);
		Assert.Null (countdown.img.sprite);
		foreach (string sprite in new[] { "img1", "img2", "img3", "imggo" }) {
			Do ("wait 1");
			Assert.Equal (sprite, countdown.img.sprite.name);
		}
		Assert.True (countdown.startGamePanel.activeSelf);
		Assert.False (countdown.GetComponent<RCC_Camera> ().enabled);
		Assert.NotEqual (before, camera.position);
		// The orbit keeps the distance, and the camera faces the player: forward is the rotation
		// applied to (0, 0, 1), compared with the unit vector toward the player.
		Assert.Equal (Distance (before, player.position), Distance (camera.position, player.position), 3);
		Vector3 toPlayer = (player.position - camera.position) * (1 / Distance (camera.position, player.position));
		Assert.Equal (0, Distance (camera.forward, toPlayer), 3);
		Assert.All (GameObject.FindGameObjectsWithTag ("Vehicle"), car => Assert.Equal (RigidbodyConstraints.FreezeAll, car.GetComponent<Rigidbody> ().constraints));
		Do ("wait 1");
		Assert.False (countdown.startGamePanel.activeSelf);
		Assert.All (GameObject.FindGameObjectsWithTag ("Vehicle"), car => Assert.Equal (RigidbodyConstraints.None, car.GetComponent<Rigidbody> ().constraints));
		Assert.Null (camera.GetComponent<camRotation> ());
		Assert.True (camera.GetComponent<RCC_Camera> ().enabled);
	}

	static float Distance (Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
	}

	[Theory]
	[InlineData (4, "01:59", "00:04")]
	[InlineData (8, "01:59", "00:04")]
	[InlineData (12, "01:59", "00:04")]
	[InlineData (16, "01:59", "00:04")]
	[InlineData (3, "", "")]
	public void ClockCountsDownOnTimeLevelsOnly (int level, string first, string later) {
		PlayerPrefs.SetInt ("LevelNumber", level);
		Start.Load ("Game");
		Text clock = Start.Find<TimeTrail> ().timing;
		Assert.Equal (first, clock.text);
		// 1158 frames; the time levels show 01:59 after the load frame and must reach 00:04, while
		// level 3 keeps an empty text.
		Do ("wait 115.8");
		Assert.Equal (later, clock.text);
	}

	[Fact]
	public void ResetStandsThePlayerUprightThreeUnitsHigher () {
		Start.Load ("Game");
		Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
		player.position = new Vector3 (1, 2, 3);
		// A quarter turn about x; the reset must bring back identity and add exactly 3 to y.
		player.rotation = new Quaternion (0.7071f, 0, 0, 0.7071f);
		Do ("click resetfunc");
		Assert.Equal (new Vector3 (1, 5, 3), player.position);
		Assert.Equal (Quaternion.identity, player.rotation);
	}

	[Fact]
	public void BoostDrivesTheCarForwardAndShowsForFiveSeconds () {
		Start.Load ("Game");
		management car = Start.Find<management> ();
		// A quarter turn about y turns forward from (0, 0, 1) to (1, 0, 0), so a boost of 50 along
		// forward shows as x = 50.
		car.transform.rotation = new Quaternion (0, 0.7071068f, 0, 0.7071068f);
		Do ("click Boost");
		Vector3 velocity = car.GetComponent<Rigidbody> ().velocity;
		Assert.Equal (50, velocity.x, 3);
		Assert.Equal (0, velocity.z, 3);
		Assert.True (car.BoostShow.activeSelf);
		// 4.8 s and then 0.2 s bracket the five-second display.
		Do ("wait 4.8");
		Assert.True (car.BoostShow.activeSelf);
		Do ("wait 0.2");
		Assert.False (car.BoostShow.activeSelf);
	}

	[Fact]
	public void PauseMenuFreezesResumesRestartsAndLeaves () {
		PlayerPrefs.SetInt ("SoundOnOff", 0);
		Start.Load ("Game");
		PauseSetting menu = Start.Find<PauseSetting> ();
		// With SoundOnOff 0, FirstAudio has played once by the end of the load frame, and the
		// small banner is up.
		Assert.Equal (1, menu.FirstAudio.plays);
		Assert.Equal ("small", ads.banner);
		int shown = ads.interstitials;
		Do ("click pause");
		// Paused frames advance 0.1 s × 0.0001, so timers barely move until Resume.
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.False (menu.RCCCanvas.enabled);
		Assert.True (menu.pauseCanvas.enabled);
		Assert.Equal (shown + 1, ads.interstitials);
		Assert.Equal ("medium", ads.banner);
		Assert.Equal (1, menu.button.plays);
		Do ("click Resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (menu.RCCCanvas.enabled);
		Assert.False (menu.pauseCanvas.enabled);
		Assert.Equal ("small", ads.banner);
		Do ("click RemoveAllBanner2");
		Assert.Equal ("none", ads.banner);
		// Restart reloads Game, so Find returns a new PauseSetting.
		Do ("click pause", "click Restart");
		Assert.Equal ("Game", Scene ());
		Assert.Equal (1f, Time.timeScale);
		Assert.NotSame (menu, Start.Find<PauseSetting> ());
		// Cleared first so the check shows that MainMenu set it.
		PlayerPrefs.SetInt ("DestroyBackground", 0);
		Do ("click pause", "click MainMenu");
		// MainMenu goes to Loading, which the start builds as the menu.
		Assert.Equal ("Loading", Scene ());
		Assert.Equal (1, PlayerPrefs.GetInt ("DestroyBackground"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void RaceEscapeAsksToQuit () {
		Start.Load ("Game");
		PauseSetting menu = Start.Find<PauseSetting> ();
		// Escape in the race pauses like the pause button and also shows the quit prompt.
		Do ("key escape");
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.True (menu.QuitCanvas.enabled);
		Assert.Equal ("medium", ads.banner);
		Do ("click NoBtn");
		Assert.False (menu.QuitCanvas.enabled);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("small", ads.banner);
		// Cleared first so the check shows that YesBtn set it.
		PlayerPrefs.SetInt ("DestroyBackground", 0);
		Do ("key escape", "click YesBtn");
		Assert.Equal ("StartScreen", Scene ());
		Assert.Equal (1, PlayerPrefs.GetInt ("DestroyBackground"));
		Assert.Equal (1f, Time.timeScale);
	}
}
