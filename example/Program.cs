// The start: does the engine's part for the menu and game scenes over the stand-in. Standard input
// drives it, one command a line, in game time; standard output shows what the screen and speakers
// would, and a status line after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static bool inGame;
	/// <summary>
	/// The GUI texts last seen by Run; a text is printed when it differs from these and is not
	/// empty, so each new line appears once.
	/// </summary>
	static string character = "", title = "";

	public static void Main (string[] args) {
		// Setting path clears the prefs and reloads them from that file, so it must come before
		// Load, because Game writes DFCT into them.
		PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
		Load(args);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
		// Prefs changed during the run, such as VOLUME, reach the file only here or through the
		// game's save.
		PlayerPrefs.Save();
	}

	/// <summary>menu, or easy|normal|hard with continue as the menu's continue button.</summary>
	public static void Load (params string[] args) {
		// Any first argument other than menu is taken as the difficulty; with no argument at all,
		// args[0] throws.
		inGame = args[0] != "menu";
		if (inGame) {
			Scenes.Game(args[0], args.Length > 1 && args[1] == "continue");
		} else {
			Scenes.Menu();
		}
	}

	/// <summary>hold KEY... SECONDS, turn DEGREES, click NAME or save.</summary>
	public static void Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
		case "hold":
			// Every word between hold and the last one is a key name. hold W LeftShift 2 holds
			// both keys for 100 steps. An unknown name throws before any key is held.
			KeyCode[] keys = words.Skip(1).SkipLast(1).Select(Enum.Parse<KeyCode>).ToArray();
			foreach (KeyCode key in keys) {
				Input.Hold(key);
			}
			Run(float.Parse(words.Last(), CultureInfo.InvariantCulture));
			foreach (KeyCode key in keys) {
				Input.Release(key);
			}
			// GetKeyUp sees a release only during the next step, so one more step runs here. hold
			// F 0 runs no steps while F is held, and then this step toggles the flashlight.
			Run(Time.fixedDeltaTime);
			break;
		case "turn" when inGame:
			// No step runs here, so the new heading shows only in the next command that steps.
			GameObject.Find("PLAYER").transform.localEulerAngles.y += float.Parse(words[1], CultureInfo.InvariantCulture);
			break;
		case "click":
			// The named object gets OnMouseOver with the button down for exactly one step; a name
			// that Find cannot resolve gives null, and no message is sent.
			Input.mouseButton = true;
			Input.mouseOver = GameObject.Find(words[1]);
			Run(Time.fixedDeltaTime);
			Input.mouseButton = false;
			Input.mouseOver = null;
			break;
		case "save" when inGame:
			SL_saveStateManager.instance.save();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			return;
		}
		Console.WriteLine(Status());
	}

	static void Run (float seconds) {
		for (int i = Mathf.RoundToInt(seconds / Time.fixedDeltaTime); i > 0; i--) {
			Engine.Step();
			// The assignment keeps the remembered text current even when it clears to empty, so
			// the same line shown again after a gap prints again.
			if (inGame && SL_GUI.instance.characterText != character && (character = SL_GUI.instance.characterText) != "") {
				Console.WriteLine("line: " + character);
			}
			if (inGame && SL_GUI.instance.titleText != title && (title = SL_GUI.instance.titleText) != "") {
				Console.WriteLine("title: " + title);
			}
		}
	}

	static string Status () {
		if (!inGame) {
			// A knob counts as lit when its material's _Emission red is exactly 1; a color that
			// was never set reads as black.
			string lit = string.Join(",", Engine.Live<SL_volumeKnob>().Where(k => k.renderer.material.GetColor("_Emission").r == 1).Select(k => k.name));
			string shown = string.Join(",", new[] { "easy", "normal", "hard" }.Where(d => GameObject.Find("continue_" + d) != null));
			return FormattableString.Invariant($"menu: VOLUME={SL_master.instance.VOLUME:0.0} lit={lit} continue={shown} grain={Camera.main.GetComponent<NoiseEffect>().grainIntensityMax:0.0}");
		}
		Transform me = SL_Player.instance.transform;
		DistortionAndNoise noise = Camera.main.GetComponent<DistortionAndNoise>();
		SL_weatherMaster weather = SL_weatherMaster.instance;
		return FormattableString.Invariant($"t={Time.time:0.00} pos={me.position} {player.instance._state} stalker={Vector3.Distance(SL_slender.instance.transform.position, me.position):0.0} grain={noise.grainIntensityMax:0.00} distortion={noise.distortionAmplitudeScale:0.000} noise={SL_slender.instance.noiseSound.volume:0.00} inside={SL_Player.instance.insideBuilding} flashlight={SL_flashLight.instance.flashl.enabled} ultra={SL_ultraVision.instance.ultraLightOn} forest={weather.forestAmbient.volume:0.00} rain={weather.rainAmbient.volume:0.00}");
	}
}
