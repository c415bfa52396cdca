/*
 * Drives whole scenes the way a player would: each fact loads a difficulty through Play.Load,
 * feeds Do commands such as "hold W 2", "turn 180", "click knob3" or "save", or holds keys with
 * Input and advances Engine directly, then asserts on transforms, component fields and printed
 * lines tallied by Count. Many checks compare against the stalker's rest point (0, 0, 100). The
 * facts share static singletons, Shader.globals, Gizmos and the PlayerPrefs file, which is why
 * Play turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of shared/jobs.md, in its order.</summary>
public class Jobs : Play {
	[Fact]
	public void StalkerPresenceRaisesEffectsNearAndFadesThemFar () {
		Load("hard");
		// At 10 units the noise must peak (grain 0.5, distortion 0.025, full noise volume), and
		// the first hold must drop the stalker from y 5 to the ground and turn it to face -z.
		Stalker.position = new Vector3(0, 5, 10);
		Do("hold 1");
		Assert.Equal(0, Stalker.position.y);
		Assert.Equal(-1, Stalker.forward.z, 3);
		Assert.Equal(0.5f, Noise.grainIntensityMax, 2);
		Assert.Equal(0.025f, Noise.distortionAmplitudeScale, 3);
		Assert.Equal(1, SL_slender.instance.noiseSound.volume);
		// At 200 units the effects fall to the calm levels 0.05, 0.002 and 0.15, with exactly two
		// noise plays across both holds.
		Stalker.position = new Vector3(0, 0, 200);
		Do("hold 4");
		Assert.Equal(0.05f, Noise.grainIntensityMax, 3);
		Assert.Equal(0.002f, Noise.distortionAmplitudeScale, 3);
		Assert.Equal(0.15f, SL_slender.instance.noiseSound.volume, 3);
		Assert.Equal(2, Count("sound: noise"));
	}

	[Fact]
	public void StaringStartsAChaseAndLookingAwayEndsIt () {
		Load("hard");
		// Staring at 12 units for 1.5 s leaves the stalker still; by 2.1 s the chase has started
		// and it has come past z 11.8.
		Stalker.position = new Vector3(0, 0, 12);
		Do("hold 1.5");
		Assert.Equal(12, Stalker.position.z, 3);
		Do("hold 0.6");
		Assert.True(Stalker.position.z < 11.8f);
		// Turning away freezes it over the next second and lets the grain fall back to the calm
		// 0.05; facing it again raises the grain at once.
		Do("turn 180", "hold 0.1");
		float z = Stalker.position.z;
		Do("hold 1");
		Assert.Equal(z, Stalker.position.z);
		Assert.Equal(0.05f, Noise.grainIntensityMax, 3);
		Do("turn 180", "hold 0.1");
		Assert.True(Noise.grainIntensityMax > 0.05f);
	}

	[Fact]
	public void HauntsFaceHideSpyTrickAndTeleport () {
		Load("hard");
		SL_slender slender = SL_slender.instance;
		// FACE puts the stalker 30 units ahead at head height; HIDE and SPY then bring it to z 15
		// and z 10 only after the player has turned away.
		slender.haunt("FACE");
		Assert.Equal(new Vector3(0, 1, 30), Stalker.position);
		Do("turn 180", "hold 0.1");
		slender.haunt("HIDE");
		Assert.Equal(15, Stalker.position.z, 3);
		slender.haunt("SPY");
		Assert.Equal(10, Stalker.position.z, 3);
		// TRICK spikes the grain to 10, which must decay below 1 within three seconds of standing
		// and walking.
		slender.haunt("TRICK");
		Assert.Equal(10, Noise.grainIntensityMax);
		Do("hold 1", "hold W 2");
		Assert.True(Noise.grainIntensityMax < 1);
		slender.haunt("TELEPORT");
		Assert.Equal(new Vector3(0, 1, 0), Me.position);
		Assert.Equal("What?! Where am I?!", SL_GUI.instance.characterText);
	}

	[Fact]
	public void LotteryHauntsByItselfUntilTheStalkerIsSwitchedOff () {
		Load("hard");
		// Agro 100 lets the lottery move the stalker off its rest point within 10 s; once
		// slenderActive is cleared, 1.1 s is enough to park it again and disable the script.
		SL_slender.instance.agro = 100;
		Do("hold 10");
		Assert.NotEqual(new Vector3(0, 0, 100), Stalker.position);
		SL_slender.instance.slenderActive = false;
		Do("hold 1.1", "hold 5");
		Assert.Equal(new Vector3(0, 0, 100), Stalker.position);
		Assert.False(SL_slender.instance.enabled);
	}

	[Fact]
	public void ScriptedAppearanceHappensOncePerGame () {
		Load("easy");
		// Walking 6.5 s on easy reaches the appearance: one sting, one line, the stalker at z 34,
		// then back at rest within 4 s with thunder.
		Do("hold W 6.5");
		Assert.Equal(1, Count("sound: sting"));
		Assert.Equal(1, Count("line: What was that?!"));
		Assert.Equal(34, Stalker.position.z, 3);
		Do("hold 4");
		Assert.Equal(new Vector3(0, 0, 100), Stalker.position);
		Assert.True(Count("sound: thunder") > 0);
		// Walking back over the trigger must not replay it, and after save and continue the
		// trigger object is gone.
		Do("hold S 1", "hold W 1");
		Assert.Equal(1, Count("sound: sting"));
		Do("save");
		Load("easy", "continue");
		Assert.Null(GameObject.Find("slenderAppears"));
	}

	[Fact]
	public void ZonesSetAndResetTheBuildingState () {
		Load("normal");
		AudioLowPassFilter filter = GameObject.Find("sourceC").GetComponent<AudioLowPassFilter>();
		// Walking 13.5 s on normal enters the building: the filter muffles to 1500 Hz, footsteps
		// turn to wood and the first spot root wakes; 8 s more leads out and resets everything,
		// the cutoff returning to 22000 Hz.
		Do("hold W 13.5");
		Assert.Equal(1500, filter.cutoffFrequency);
		Assert.Equal("footstep_wood", SL_Player.instance.footstepDirt.name);
		Assert.True(SL_Player.instance.insideBuilding);
		Assert.True(SL_slender.instance.spotRoots[0].active);
		Assert.NotNull(GameObject.Find("tv"));
		Do("hold W 8");
		Assert.Equal(22000, filter.cutoffFrequency);
		Assert.Equal("footstep_dirt", SL_Player.instance.footstepDirt.name);
		Assert.False(SL_Player.instance.insideBuilding);
		Assert.False(SL_slender.instance.spotRoots[0].active);
	}

	[Fact]
	public void WeatherDrivesAmbienceGrassLightningRainAndLook () {
		Load("normal");
		SL_weatherMaster weather = SL_weatherMaster.instance;
		ParticleSystem rain = GameObject.Find("PLAYER").transform.Find("rain").GetComponent<ParticleSystem>();
		// These are the starting weather values on normal; weather 1 then brings thunder within 20
		// s and the evening tint, and being indoors stops the rain within 0.1 s.
		Assert.Equal(0.3f, weather.forestAmbient.volume, 3);
		Assert.Equal(0.45f, weather.rainAmbient.volume, 3);
		Assert.Equal(0.27f, weather._terrain.terrainData.wavingGrassAmount, 3);
		Assert.Equal(6, weather._lightning.rangeFreq);
		Assert.Equal(600, rain.emissionRate, 3);
		Assert.Equal(1000f, Shader.globals["_TerrainX"]);
		Assert.Equal(weather.CTS.rimColor, Shader.globals["_RimColor"]);
		weather.weather = 1;
		Do("hold 20");
		Assert.True(Count("sound: thunder") > 0);
		Assert.Equal(weather.eveningSkyColor, weather.skyMaterial.GetColor("_Tint"));
		SL_Player.instance.insideBuilding = true;
		Do("hold 0.1");
		Assert.Equal(0, rain.emissionRate);
	}

	[Fact]
	public void MovementKeysWalkAndSprintSpeedsUpWithFootsteps () {
		Load("hard");
		// One second of D moves the player 3 units along x, within 0.1.
		Do("hold D 1");
		Assert.Equal(3, Me.position.x, 0.1);
		int steps = Count("sound: footstep_dirt");
		// Three seconds of W with shift must reach sprint, raise the motor's top speed above 6,
		// bring the sprint animation to full weight and play 11 to 13 dirt footsteps, about four a
		// second.
		Input.Hold(KeyCode.W);
		Input.Hold(KeyCode.LeftShift);
		Engine.Run(3);
		Assert.Equal(characterMovementState.sprint, player.instance._state);
		Assert.True(GameObject.Find("PLAYER").GetComponent<characterMotor>().movement.maxForwardSpeed > 6);
		Assert.Equal(1, player.instance.camHolder.animation["camera_sprint"].weight);
		Assert.InRange(Count("sound: footstep_dirt") - steps, 11, 13);
		Input.Release(KeyCode.LeftShift);
		Engine.Run(1);
		Assert.Equal(characterMovementState.run, player.instance._state);
		Input.Release(KeyCode.W);
	}

	[Fact]
	public void SaveAndContinueRestorePositionAndUsedTriggers () {
		Load("hard");
		// Continue must restore the saved z, keep the used noteWoods trigger gone while untouched
		// objects stay, and offer continue only for the saved difficulty.
		Do("hold W 3", "save");
		float z = Me.position.z;
		Load("hard", "continue");
		Assert.Equal(z, Me.position.z, 3);
		Assert.Null(GameObject.Find("noteWoods"));
		Assert.NotNull(GameObject.Find("titleHouse"));
		Assert.NotNull(GameObject.Find("battery"));
		Load("menu");
		Assert.NotNull(GameObject.Find("continue_hard"));
		Assert.Null(GameObject.Find("continue_easy"));
	}

	[Fact]
	public void TriggersShowTheirLineOnceForItsSeconds () {
		Load("easy");
		// The line shows once on walking in and is cleared 4 s later; walking out and back in
		// repeats neither it nor the house title.
		Do("hold W 2");
		Assert.Equal(1, Count("line: I have to find my way out of these woods."));
		Do("hold 4");
		Assert.Equal("", SL_GUI.instance.characterText);
		Do("hold S 1", "hold W 3");
		Assert.Equal(1, Count("line: I have to find my way out of these woods."));
		Assert.Equal(1, Count("title: THE OLD HOUSE"));
	}

	[Fact]
	public void UltraKeySwapsTheLightsAndTheGhostFollowsIt () {
		Load("normal");
		Transform ghost = GameObject.Find("ghost").transform;
		// Left alone, the ghost first drifts beyond z 19 and then back under 13.
		Do("hold 6.5");
		Assert.True(ghost.position.z > 19);
		Do("hold 6");
		Assert.True(ghost.position.z < 13);
		// A zero-length hold taps U: ultra light on, flashlight off, one sound; the ghost then
		// closes in by more than 2 units in 2 s.
		Do("hold U 0");
		Assert.True(SL_ultraVision.instance.ultraLightOn);
		Assert.False(SL_flashLight.instance.flashl.enabled);
		Assert.Equal(1, Count("sound: ultra_vision"));
		float away = Vector3.Distance(ghost.position, Me.position);
		Do("hold 2");
		Assert.True(Vector3.Distance(ghost.position, Me.position) < away - 2);
		// Once the player is dead the ghost must stay put, and F brings the flashlight back.
		SL_Game.instance.alive = false;
		Vector3 at = ghost.position;
		Do("hold 1", "hold F 0");
		Assert.Equal(at, ghost.position);
		Assert.True(SL_flashLight.instance.flashl.enabled);
	}

	[Fact]
	public void MapMarkersFollowTheDifficulty () {
		// Each tuple lists the markers expected to survive loading, joined in the fixed order of
		// the name array, so a missing or extra marker changes the string.
		foreach (var (difficulty, kept) in new[] { ("easy", "markerReal markerFakeEasy"), ("normal", "markerReal markerFake"), ("hard", "markerFake") }) {
			Load(difficulty);
			Assert.Equal(kept, string.Join(" ", new[] { "markerReal", "markerFakeEasy", "markerFake" }.Where(n => GameObject.Find(n) != null)));
		}
	}

	[Fact]
	public void TvBlinksUntilTheTerminalIsPickedThenPlaysOnce () {
		Load("normal");
		// Approaching the tv gives static; 4 s more picks the terminal, which swaps the screen
		// texture, stops the static and plays the movie and its sound exactly once.
		Do("hold W 14", "hold 1");
		Assert.True(Count("sound: tv_static") > 0);
		Do("hold W 4");
		Assert.Equal("tv_movie", GameObject.Find("tvScreen").renderer.material.mainTexture.name);
		int blinks = Count("sound: tv_static");
		Do("hold 2");
		Assert.Equal(blinks, Count("sound: tv_static"));
		Assert.Equal(1, Count("movie: tv_movie"));
		Assert.Equal(1, Count("sound: tv_movie_sound"));
	}

	[Fact]
	public void KnobKeepsTheVolumeAndTheMenuCameraFlickers () {
		Load("menu");
		// Clicking knob3 must store 0.6 in both PlayerPrefs and AudioListener and light the first
		// three knobs; over 10 s the menu noise plays between 3 and 25 times.
		Do("click knob3", "hold 10");
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("VOLUME"), 3);
		Assert.Equal(0.6f, AudioListener.volume, 3);
		Assert.Contains("lit=knob1,knob2,knob3 ", Printed);
		Assert.InRange(Count("sound: menu_noise"), 3, 25);
	}

	[Fact]
	public void WorldColliderDrawsARedBoxAndLeavesItsCollider () {
		// Program.Load is called instead of Play.Load, which takes a step, because the checks
		// below show a single step removes the worldCollider before its gizmo could be drawn.
		Program.Load("hard");
		GameObject wall = GameObject.Find("forestWall");
		wall.SendMessage("OnDrawGizmos");
		Assert.Equal(new Color(1, 0, 0, 0.25f), Gizmos.color);
		Assert.Equal(wall.transform.position, Gizmos.matrix.position);
		// After the step the script is gone but the wall's collider stays, so a 20-unit ray toward
		// -x from (0, 1, 30) hits forestWall.
		Engine.Step();
		Assert.Null(wall.GetComponent<worldCollider>());
		Assert.True(Physics.Raycast(new Vector3(0, 1, 30), -Vector3.right, out RaycastHit hit, 20));
		Assert.Equal("forestWall", hit.collider.name);
	}
}
