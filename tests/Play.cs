using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as the start does, with fresh PlayerPrefs and a fixed seed, and reads what it prints.
/// </summary>
public class Play {
	static string prefs = Path.Combine(Path.GetTempPath(), "sl_tests_prefs.txt");
	StringWriter output = new StringWriter();

	protected Play () {
		File.Delete(prefs);
		PlayerPrefs.path = prefs;
		UnityEngine.Random.seed = 7;
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
	}
	protected static Transform Stalker { get { return SL_slender.instance.transform; } }
	protected static Transform Me { get { return SL_Player.instance.transform; } }
	protected static DistortionAndNoise Noise { get { return Camera.main.GetComponent<DistortionAndNoise>(); } }

	/// <summary>Loads and takes the first step; calm leaves the haunt lottery no chance.</summary>
	protected void Load (params string[] args) {
		Program.Load(args);
		Engine.Step();
		if (args[0] != "menu") SL_slender.instance.agro = 0;
	}
	protected void Do (params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}
	protected int Count (string line) {
		return output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
	}
	protected string Printed { get { return output.ToString(); } }
}
