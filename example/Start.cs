// The start: does the engine's part on the engine stand-in. It registers the scenes, loads
// StartScreen, runs a frame, then takes click, key and wait commands from standard input and prints
// what changed on screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Start {
	static List<string> shown = new List<string> ();

	static void Main () {
		Load ("StartScreen");
		Print ();
		string line;
		// hasQuit is checked before each read, so a click that calls Application.Quit ends the
		// loop at once.
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			if (Command (line)) Print ();
			else Console.WriteLine ("unknown: " + line);
		}
		if (Application.hasQuit) Console.WriteLine ("quit");
	}

	// Registers the scenes, loads one and runs its first frame.
	public static void Load (string scene) {
		// The index in this list is what loadedLevel holds (Game is 2); Loading reuses the
		// StartScreen builder.
		Application.scenes = new List<(string name, Action build)> { ("StartScreen", StartScreen), ("Loading", StartScreen), ("Game", Game) };
		Application.LoadLevel (scene);
		// This frame calls Start on every new behaviour, so printing and tests see the state after
		// Start.
		MonoBehaviour.Frame (0.1f);
	}

	// click NAME, key NAME or wait SECONDS; false, with nothing changed, for anything else.
	public static bool Command (string line) {
		// Split on single spaces, so a doubled space yields three words and the command is
		// refused.
		string[] word = line.Trim ().Split (' ');
		float seconds;
		if (word.Length != 2) return false;
		if (word [0] == "click") {
			// The list is copied first because a handler may load a scene and clear
			// GameObject.all; inactive objects and disabled behaviours are searched too, and the
			// first match wins.
			foreach (MonoBehaviour script in GameObject.all.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ()) {
				// Only a public parameterless method declared on the script's own class can be
				// clicked, not one inherited from the engine base classes.
				MethodInfo handler = script.GetType ().GetMethod (word [1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (handler == null) continue;
				handler.Invoke (script, null);
				// Lets Start on a newly loaded scene, Update and any due timers react to the
				// click.
				MonoBehaviour.Frame (0.1f);
				return true;
			}
		} else if (word [0] == "key") {
			Input.held = word [1];
			MonoBehaviour.Frame (0.1f);
			Input.held = null;
			return true;
		} else if (word [0] == "wait" && float.TryParse (word [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Seconds are rounded to whole 0.1 s frames: wait 9.8 runs 98, wait 0.04 runs none.
			for (int i = 0; i < Math.Round (seconds * 10); i++) MonoBehaviour.Frame (0.1f);
			return true;
		}
		return false;
	}

	// The first behaviour of type T in the loaded scene.
	public static T Find<T> () where T : Component {
		return GameObject.all.Select (g => g.GetComponent<T> ()).First (c => c != null);
	}

	static void Print () {
		List<string> lines = GameObject.all.Select (Describe).ToList ();
		lines.Add ("banner " + GoogleMobileAdsDemoScript.instance.banner + ", interstitials " + GoogleMobileAdsDemoScript.instance.interstitials);
		lines.Add ("time scale " + Time.timeScale.ToString (CultureInfo.InvariantCulture) + ", scene " + Application.scenes [Application.loadedLevel].name);
		// Only lines missing from the last print are written, and Except drops duplicates, so
		// unchanged or identical objects print nothing.
		foreach (string line in lines.Except (shown)) Console.WriteLine (line);
		shown = lines;
	}

	static string Describe (GameObject g) {
		List<string> parts = new List<string> { g.name + ": " + (g.activeSelf ? "active" : "inactive") };
		foreach (Component c in g.GetComponents<Component> ()) {
			if (c is Canvas) parts.Add ("canvas " + (((Canvas) c).enabled ? "on" : "off"));
			else if (c is Image) parts.Add ("image " + (((Image) c).sprite == null ? "none" : ((Image) c).sprite.name));
			else if (c is Text) parts.Add ("text \"" + ((Text) c).text + "\"");
			else if (c is Button) parts.Add (((Button) c).interactable ? "interactable" : "not interactable");
			else if (c is AudioSource) parts.Add ("played " + ((AudioSource) c).plays);
			else if (c is Rigidbody) parts.Add ("velocity " + ((Rigidbody) c).velocity + ", constraints " + ((Rigidbody) c).constraints);
			else if (c is Transform && !c.transform.position.Equals (new Vector3 ())) parts.Add ("position " + c.transform.position);
			else if (c is MonoBehaviour) parts.Add (c.GetType ().Name + (((MonoBehaviour) c).enabled ? " on" : " off"));
		}
		return string.Join (", ", parts);
	}

	static void StartScreen () {
		PlayScreen menu = Script<PlayScreen> ("PlayScreen");
		// Wire leaves canvases off, so this one is turned on; LevelSetting shares it rather than
		// getting its own.
		menu.LoadingCanvas.enabled = true;
		LevelSetting levels = new GameObject ("LevelSetting").AddComponent<LevelSetting> ();
		levels.loading = menu.LoadingCanvas;
		// Fifteen buttons, Level2 to Level16, all locked at first.
		levels.btn = Enumerable.Range (2, 15).Select (n => new GameObject ("Level" + n).AddComponent<Button> ().gameObject).ToArray ();
		foreach (GameObject b in levels.btn) b.GetComponent<Button> ().interactable = false;
		// Called after btn and loading are set, so Wire leaves those two alone.
		Wire (levels);
	}

	static void Game () {
		GameObject player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<Rigidbody> ();
		Wire (player.AddComponent<management> ()).BoostShow.SetActive (false);
		for (int i = 1; i <= 2; i++) {
			GameObject ai = new GameObject ("AICar" + i) { tag = "Vehicle" };
			ai.transform.position = new Vector3 (4 * i - 6, 0, 0);
			ai.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		}
		GameObject camera = new GameObject ("Camera");
		// Set back from the player at the origin, giving the countdown orbit a radius.
		camera.transform.position = new Vector3 (0, 3, -8);
		Wire (camera.AddComponent<camRotation> ());
		camera.AddComponent<RCC_Camera> ();
		Script<LevelInstr> ("LevelInstr");
		Script<TimeTrail> ("TimeTrail");
		Script<PauseSetting> ("PauseSetting").RCCCanvas.enabled = true;
		Script<ResetBtn> ("ResetBtn");
		Script<EndingScreen> ("EndingScreen");
	}

	static T Script<T> (string name) where T : MonoBehaviour {
		return Wire (new GameObject (name).AddComponent<T> ());
	}

	// Fills each public field that is still empty: a blank sprite named after it, or an object of
	// that name holding the part. Canvases start hidden.
	static T Wire<T> (T script) where T : MonoBehaviour {
		// The inherited gameObject is already set and skipped by the null check; bool fields such
		// as enabled match no branch.
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			string name = typeof (T).Name + "." + f.Name;
			if (f.GetValue (script) != null) continue;
			if (f.FieldType == typeof (Sprite)) f.SetValue (script, new Sprite { name = f.Name });
			else if (f.FieldType == typeof (GameObject)) f.SetValue (script, new GameObject (name));
			else if (typeof (Behaviour).IsAssignableFrom (f.FieldType)) {
				Behaviour part = (Behaviour) new GameObject (name).AddComponent (f.FieldType);
				part.enabled = !(part is Canvas);
				f.SetValue (script, part);
			}
		}
		return script;
	}
}
