/*
 * Pins the thresholds behind the Jobs facts: it counts single engine steps where an exact duration
 * matters, samples the haunt lottery a hundred times per difficulty, and checks which haunts and
 * saves are refused. xUnit builds a new instance for each fact, so each starts from empty
 * PlayerPrefs and seed 7, while Loads within one fact share the saved keys.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: difficulty branches, haunt rules, the stamina latch, save keys.</summary>
public class Rules : Play {
	[Fact]
	public void ChasingTimeAndStaminaFollowTheDifficulty () {
		// The stalker at 20 units must start moving within stare to stare+10 steps (hard: 100 to
		// 110); the step that starts the sprint counts as 1, so a sprint of n steps ends the loop
		// at n + 1, and the caps 600 and 2500 lie just above the easy values.
		foreach (var (difficulty, stare, sprint) in new[] { ("easy", 500, 2000), ("normal", 250, 1000), ("hard", 100, 500) }) {
			Load(difficulty);
			Stalker.position = new Vector3(0, 0, 20);
			int steps = 0;
			for (; Stalker.position.z > 19.99f && steps < 600; steps++) Engine.Step();
			Assert.InRange(steps, stare, stare + 10);
			Input.Hold(KeyCode.W);
			Input.Hold(KeyCode.LeftShift);
			Engine.Step();
			for (steps = 1; player.instance._state == characterMovementState.sprint && steps < 2500; steps++) Engine.Step();
			Assert.Equal(sprint + 1, steps);
		}
	}

	[Fact]
	public void HauntTableFollowsTheDifficulty () {
		// Easy must never haunt, normal must move but never teleport, and only hard teleports.
		Assert.Equal((0, 0), Draws("easy"));
		Assert.True(Draws("normal").moved > 0);
		Assert.Equal(0, Draws("normal").teleported);
		Assert.True(Draws("hard").teleported > 0);
	}

	(int moved, int teleported) Draws (string difficulty) {
		Load(difficulty);
		SL_slender slender = SL_slender.instance;
		slender.agro = 12;
		int moved = 0, teleported = 0;
		for (int i = 0; i < 100; i++) {
			slender.forceHaunt("HIDE");
			SL_GUI.instance.characterText = "";
			slender.haunt();
			if (Stalker.position != new Vector3(0, 0, 100)) moved++;
			if (SL_GUI.instance.characterText != "") teleported++;
		}
		return (moved, teleported);
	}

	[Fact]
	public void WeatherFollowsTheDifficulty () {
		// Hard keeps dry weather, with no thunder in 30 s and forest ambience at 0.75; easy keeps
		// its sky tint when the weather changes.
		Load("hard");
		Do("hold 30");
		Assert.Equal(0, Count("sound: thunder"));
		Assert.Equal(0.75f, SL_weatherMaster.instance.forestAmbient.volume);
		Load("easy");
		Color tint = SL_weatherMaster.instance.skyMaterial.GetColor("_Tint");
		SL_weatherMaster.instance.weather = 1;
		Do("hold 0.1");
		Assert.Equal(tint, SL_weatherMaster.instance.skyMaterial.GetColor("_Tint"));
	}

	[Fact]
	public void HauntsOnceUntilHideHideOnlyUnseenIndoorsOnlySpots () {
		Load("hard");
		SL_slender slender = SL_slender.instance;
		// HIDE and SPY must not move the stalker while it is still faced; once the player turns
		// away HIDE works, and SPY indoors picks one of the first root's home spots.
		slender.haunt("FACE");
		Vector3 faced = Stalker.position;
		slender.haunt("HIDE");
		slender.haunt("SPY");
		Assert.Equal(faced, Stalker.position);
		Do("turn 180", "hold 0.1");
		slender.haunt("HIDE");
		SL_Player.instance.insideBuilding = true;
		slender.spotRoots[0].SetActiveRecursively(true);
		slender.haunt("SPY");
		Assert.Contains(slender.spotRoots[0].GetComponentsInChildren<SL_homeSlenderSpot>(), spot => spot.transform.position == Stalker.position);
	}

	[Fact]
	public void SprintLocksAtZeroUntilMoreThan200IsBack () {
		Load("hard");
		// With W and shift held, stamina runs out before 10.1 s; the latch keeps run with tired
		// breathing through 14 s and releases before 14.2 s.
		Input.Hold(KeyCode.W);
		Input.Hold(KeyCode.LeftShift);
		Engine.Run(10.1f);
		Assert.Equal(characterMovementState.run, player.instance._state);
		Assert.True(player.instance.breathing_tired.audio.volume > 0);
		Engine.Run(3.9f);
		Assert.Equal(characterMovementState.run, player.instance._state);
		Engine.Run(0.2f);
		Assert.Equal(characterMovementState.sprint, player.instance._state);
	}

	[Fact]
	public void SavesArePerDifficultyAndANewGameClearsThem () {
		// A hard save must not leak into an easy continue, and a new hard game drops the
		// hard-prefixed key; after the battery is destroyed and saved, continue keeps noteWoods
		// but not the battery.
		Load("hard");
		Do("hold W 3", "save");
		Load("easy", "continue");
		Assert.NotNull(GameObject.Find("noteWoods"));
		Load("hard");
		Assert.False(PlayerPrefs.HasKey("hardnoteWoods"));
		Object.Destroy(GameObject.Find("battery"));
		Do("hold 1", "save");
		Load("hard", "continue");
		Assert.NotNull(GameObject.Find("noteWoods"));
		Assert.Null(GameObject.Find("battery"));
	}

	[Fact]
	public void AppearanceWithoutLineOrSoundStillPlacesAndHidesTheStalker () {
		Load("easy");
		SL_slenderOnDemand appear = GameObject.Find("slenderAppears").GetComponent<SL_slenderOnDemand>();
		// With the line and sound cleared, the appearance must still place the stalker at z 34 and
		// send it back to rest within 2 s.
		appear.sayText = "";
		appear.playSound = null;
		Do("hold W 6.5");
		Assert.Equal(34, Stalker.position.z, 3);
		Assert.Equal(0, Count("sound: sting"));
		Assert.Equal("", SL_GUI.instance.characterText);
		Do("hold 2");
		Assert.Equal(new Vector3(0, 0, 100), Stalker.position);
	}
}
