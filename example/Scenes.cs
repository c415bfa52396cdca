// The menu and game scenes as a scene file would hold them, built in code: the objects, their
// inspector values, and blank placeholders for art and clips. Walking forward from the start in
// the game passes the triggers one after another.
using UnityEngine;

public static class Scenes {
	public static void Menu () {
		// Reset empties the object list, the held keys and the pending destroys and sets time to
		// zero, so each scene starts alone.
		Engine.Reset();
		Obj("master").AddComponent<SL_master>();
		SL_sontinueButton buttons = Obj("menu").AddComponent<SL_sontinueButton>();
		buttons.noobConitune = Obj("continue_easy", -2, 1, 5);
		buttons.gamerContinue = Obj("continue_normal", 0, 1, 5);
		buttons.paranormalContinue = Obj("continue_hard", 2, 1, 5);
		// Five solid knobs sit in a row at x -2 to 2; knob i sets the volume to i × 0.2, so knob1
		// gives 0.2 and knob5 gives 1.
		for (int i = 1; i <= 5; i++) {
			GameObject knob = Obj("knob" + i, i - 3, -1, 5);
			knob.AddComponent<Renderer>();
			Box(knob, 0.5f, 0.5f, 0.5f, false);
			knob.AddComponent<SL_volumeKnob>().setVolume = i * 0.2f;
		}
		GameObject cam = Obj("menuCamera");
		cam.AddComponent<Camera>();
		Sound(cam, "menu_noise", 0.2f);
		menuCameraNoise flicker = cam.AddComponent<menuCameraNoise>();
		flicker.noise = cam.AddComponent<NoiseEffect>();
		flicker.vortex = cam.AddComponent<VortexEffect>();
	}

	public static void Game (string difficulty, bool continued) {
		Engine.Reset();
		// DFCT is written before any step, so scripts that read it in Awake or Start already see
		// it; save builds its key from it, such as hard_gameSaved.
		PlayerPrefs.SetString("DFCT", difficulty);
		Obj("saveStateManager").AddComponent<SL_saveStateManager>().loadedGame = continued;
		Obj("game").AddComponent<SL_Game>();
		Obj("gui").AddComponent<SL_GUI>();
		Obj("fileBook").AddComponent<SL_fileBook>();
		Obj("inputManager").AddComponent<SL_inputManager>();
		Obj("soundPlayer").AddComponent<IE_SoundPlayer>();
		// The light stays off until a strike, and this object's AudioSource holds the 3 second
		// thunder clip that lighten plays.
		GameObject storm = Obj("lightning", 0, 50, 0);
		storm.AddComponent<Light>().enabled = false;
		Sound(storm, "thunder", 3);
		lightning bolt = storm.AddComponent<lightning>();

		GameObject ground = Obj("terrain");
		Terrain terrain = ground.AddComponent<Terrain>();
		terrain.terrainData.size = new Vector3(1000, 50, 1000);
		// The box is 1000 by 1 by 1000 with its center half a unit down, so its top lies at y 0.
		Box(ground, 1000, 1, 1000, false).center = new Vector3(0, -0.5f, 0);
		CustomTerrainScript look = ground.AddComponent<CustomTerrainScript>();
		look.Bump0 = new Texture2D { name = "grass_bump" };
		look.Tile0 = 40;
		look.Spec0 = 0.2f;
		look.rimPower = 2;
		GameObject ambience = Obj("sourceC");
		ambience.AddComponent<AudioLowPassFilter>().cutoffFrequency = 22000;
		AudioSource forest = Sound(ambience, "forest_ambience", 30);
		AudioSource rain = Sound(ambience, "rain_ambience", 30);

		// Program and collectableGoal_terminal both match this object by the name PLAYER. Its box
		// spans y -0.25 to 2.25, which lies within the trigger boxes' y -0.5 to 2.5.
		GameObject man = Obj("PLAYER", 0, 1, 0);
		man.layer = 11;
		Box(man, 1, 2.5f, 1, false);
		Sound(man, "footstep_dirt", 0.1f);
		man.AddComponent<characterMotor>();
		Obj("playerGround", 0, -1, 0, man);
		foreach (string name in new[] { "rain", "dots", "fog" }) {
			Obj(name, 0, 3, 0, man).AddComponent<ParticleSystem>();
		}
		GameObject holder = Obj("cameraHolder", 0, 0.6f, 0, man);
		Clips(holder, "camera_idle", "camera_sprint", "camera_tired");
		// This is the only Camera in the game scene, so Camera.main, the first enabled live
		// Camera, resolves to it.
		GameObject eye = Obj("Main Camera", 0, 0, 0, holder);
		Camera camera = eye.AddComponent<Camera>();
		eye.AddComponent<DistortionAndNoise>();
		SunShafts shafts = eye.AddComponent<SunShafts>();
		GameObject torch = Obj("flashlight", 0.3f, -0.2f, 0.5f, eye);
		torch.AddComponent<Light>();
		torch.AddComponent<SL_flashLight>();
		GameObject ultra = Obj("ultraLight", 0, 0, 0, eye);
		SL_ultraVision vision = ultra.AddComponent<SL_ultraVision>();
		vision.ultraLight = ultra.AddComponent<Light>();
		vision.ultraVisionSound = Clip("ultra_vision");
		player walker = man.AddComponent<player>();
		walker.camHolder = holder;
		walker.pawnAnimation = Clips(Obj("hands", 0, -0.3f, 0.4f, eye), "idle_free", "idle_flashlight", "run", "run_flashlight", "hide");
		walker.breathing_normal = Obj("breathingNormal", 0, 0, 0, man);
		Sound(walker.breathing_normal, "breathing_normal");
		walker.breathing_tired = Obj("breathingTired", 0, 0, 0, man);
		Sound(walker.breathing_tired, "breathing_tired").volume = 0;
		// Start copies footstepDirt as the default that resetFootsteps restores; playFootstep
		// plays through the AudioSource added to PLAYER above.
		man.AddComponent<SL_Player>().footstepDirt = Clip("footstep_dirt", 0.1f);

		GameObject spots = Obj("houseSpots", 0, 0, 50);
		// The positions are local to houseSpots at z 50, so the spots stand at world z 44, 50 and
		// 57 and are named spot-4-6, spot40 and spot-47.
		foreach (Vector3 at in new[] { new Vector3(-4, 0, -6), new Vector3(4, 0, 0), new Vector3(-4, 0, 7) }) {
			GameObject spot = Obj("spot" + at.x + at.z, at.x, at.y, at.z, spots);
			spot.AddComponent<Renderer>();
			spot.AddComponent<SL_homeSlenderSpot>();
		}
		// The spots start inactive; the entrance and exit zones both get this root as spotRoot.
		spots.SetActiveRecursively(false);
		GameObject stalker = Obj("slender", 0, 0, 100);
		SL_slender slender = stalker.AddComponent<SL_slender>();
		slender.pawn = Obj("slenderPawn", 0, 0, 0, stalker);
		slender.pawn.AddComponent<Renderer>();
		slender.noiseSound = Sound(stalker, "noise", 3);
		slender.hideSound = Sound(Obj("hideSound"), "slender_hide");
		slender.hauntSound = Sound(Obj("hauntSound"), "slender_haunt");
		slender.mainCameraObject = camera;
		slender.spotRoots = new[] { spots };

		SL_weatherMaster weather = Obj("weather").AddComponent<SL_weatherMaster>();
		weather.weather = 0.6f;
		weather.rainAmbient = rain;
		weather.forestAmbient = forest;
		weather._terrain = terrain;
		weather._lightning = bolt;
		weather.skyMaterial = new Material();
		weather.eveningSkyColor = new Color(0.8f, 0.5f, 0.3f);
		weather.nightSkyColor = new Color(0.05f, 0.05f, 0.15f);
		weather.suns = shafts;
		weather.CTS = look;
		weather.eveningTerrainColor = new Color(0.6f, 0.4f, 0.3f);
		weather.nightTerrainColor = new Color(0.1f, 0.1f, 0.2f);

		// The triggers lie on the walk line at z 6, 12, 20, 40, 52 and 62. At the motor's 3 units
		// a second, PLAYER's box first touches the z 6 box (z 5 to 7) when its center reaches z
		// 4.5, after 1.5 seconds of holding W.
		printText note = Trigger("noteWoods", 6).AddComponent<printText>();
		note.txtToPrint = "I have to find my way out of these woods.";
		printText title = Trigger("titleHouse", 12).AddComponent<printText>();
		title.txtToPrint = "THE OLD HOUSE";
		title.title = true;
		SL_slenderOnDemand appear = Trigger("slenderAppears", 20).AddComponent<SL_slenderOnDemand>();
		appear.slenderDestination = Obj("appearPoint", 3, 0, 34).transform;
		appear.playSound = Clip("sting", 2);
		appear.sayText = "What was that?!";
		appear.slenderDestroyScreen = true;
		Obj("battery", -2, 0.5f, 30).AddComponent<SL_storeData>();

		GameObject tv = Obj("tv", 3, 1, 48);
		Sound(tv, "tv_static", 0.5f);
		tvBehav set = tv.AddComponent<tvBehav>();
		set.triggeringObject = Obj("tvScreen", 0, 0, 0, tv);
		set.triggeringObject.AddComponent<Renderer>();
		// The terminal is a root object, not a child of the tv, so it stays active while the tv is
		// off and sets picked once PLAYER's center reaches z 50.5.
		set.terminal = Trigger("terminal", 52).AddComponent<collectableGoal_terminal>();
		set.movieToPlay = new MovieTexture { name = "tv_movie" };
		set.movieSound = Clip("tv_movie_sound", 20);
		tv.SetActiveRecursively(false);
		SL_triggerZone entrance = Trigger("houseEntrance", 40).AddComponent<SL_triggerZone>();
		entrance.ambientLowPassFilterValue = 1500;
		entrance.changeFootsteps = true;
		entrance.footstepsClip = Clip("footstep_wood", 0.1f);
		entrance.buildingEntrance = true;
		entrance.spotRoot = spots;
		entrance.activator = true;
		entrance.activate = true;
		entrance.ifActivatorObject = tv;
		SL_triggerZoneReset exit = Trigger("houseExit", 62).AddComponent<SL_triggerZoneReset>();
		exit.resetFootstepsSound = true;
		exit.resetAmbientEffects = true;
		exit.spotRoot = spots;

		Obj("markerReal", -5, 0, 10).AddComponent<mapMarker>().isRealMapMarker = true;
		Obj("markerFakeEasy", 5, 0, 14).AddComponent<mapMarker>();
		Obj("markerFake", -5, 0, 18).AddComponent<mapMarker>().forEasy = false;
		GameObject ghost = Obj("ghost", 10, 0, 10);
		// At 1.5 units a second the ghost needs about 6.7 seconds to cover the 10 units between
		// its waypoints.
		ghost.AddComponent<NavMeshAgent>().speed = 1.5f;
		ghost.AddComponent<SL_walkingGhost>().wayPoints = new[] { Obj("waypointA", 10, 0, 10).transform, Obj("waypointB", 10, 0, 20).transform };
		// The wall spans x -9 to -7 and z 10 to 50, so a straight walk along x 0 never meets it.
		GameObject wall = Obj("forestWall", -8, 1, 30);
		Box(wall, 2, 2, 40, false);
		wall.AddComponent<worldCollider>();
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to the parent.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject obj = new GameObject(name);
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}
	/// <summary>
	/// Each trigger box is 6 wide, 3 high and 2 deep, centered at y 1: x -3 to 3, y -0.5 to 2.5,
	/// and z - 1 to z + 1.
	/// </summary>
	static GameObject Trigger (string name, float z) {
		GameObject obj = Obj(name, 0, 1, z);
		Box(obj, 6, 3, 2, true);
		return obj;
	}
	/// <summary>
	/// size is the full extent of the box, centered on the object's position plus center.
	/// </summary>
	static Collider Box (GameObject obj, float x, float y, float z, bool trigger) {
		Collider box = obj.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}
	/// <summary>
	/// length sets how long a non-looping source counts as playing, and when IE_SoundPlayer
	/// destroys a one-shot sound.
	/// </summary>
	static AudioClip Clip (string name, float length = 1) {
		return new AudioClip { name = name, length = length };
	}
	static AudioSource Sound (GameObject obj, string clip, float length = 1) {
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = Clip(clip, length);
		return source;
	}
	static Animation Clips (GameObject obj, params string[] names) {
		Animation clips = obj.AddComponent<Animation>();
		foreach (string name in names) {
			clips.AddClip(new AnimationClip { name = name }, name);
		}
		return clips;
	}
}
