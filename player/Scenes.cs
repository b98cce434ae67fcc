// The game's five scenes in build order, built in code with the objects, components and inspector
// values that the scripts read. Art and sound are blank placeholders. The HUD objects hang under the
// HUD camera, 10 units in front of it.
using UnityEngine;

/// <summary>
/// Each builder here runs inside Host.Build, so no Awake or OnEnable reaches the new scripts until
/// the whole builder has returned; fields can therefore be wired in any order after AddComponent.
/// </summary>
public static class Scenes
{
	static bool registered;

	public static void Register()
	{
		// A second call would append all five scenes to Host's list again, so indexes 5 to 9 would
		// repeat them, while a lookup by name would still find the first copy.
		if (registered)
			return;
		registered = true;
		// Host.AddScene appends, so these get indexes 0 to 4 in this order, and Player.Main loads
		// index 0, the splash screen.
		Host.AddScene("Splash Screen", () => Obj("SplashScreen", null).AddComponent<SplashScreenScript>());
		Host.AddScene("Main Menu", MainMenu);
		Host.AddScene("Vehicle Selection", VehicleSelection);
		Host.AddScene("Level Selection", LevelSelection);
		Host.AddScene("Level_1", Race);
	}

	/// <summary>
	/// The parent is set before localPosition, and this engine keeps local values when the parent
	/// changes, so x, y and z are relative to the parent. SetActive(false) during a load sends no
	/// OnDisable, because SetActive skips Host.Activated while Host.building is set.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Only the name is set; Player's show command prints it, which is how a changed sprite shows
	/// up in the output.
	/// </summary>
	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// With the camera at z -10, a HUD child at local z 10 lands on world z 0. Player's ScreenPoint
	/// projects clicks through the first active object tagged HUDCamera.
	/// </summary>
	static Transform HudCamera(float y)
	{
		GameObject camera = Obj("HUDCamera", null, 0f, y, -10f);
		camera.tag = "HUDCamera";
		camera.AddComponent<Camera>();
		return camera.transform;
	}

	/// <summary>
	/// texture1 is the very sprite object the renderer holds, and texture2 a second sprite named
	/// with "_pressed". The default z of 10 suits direct HUD children; dialog children pass z 0 to
	/// share the dialog's depth.
	/// </summary>
	static GameObject Button(string name, Transform parent, float x, float y, float z = 10f)
	{
		GameObject o = Obj(name, parent, x, y, z);
		o.AddComponent<SpriteRenderer>().sprite = Art(name);
		o.AddComponent<BoxCollider>();
		DialogButton button = o.AddComponent<DialogButton>();
		button.texture1 = o.GetComponent<SpriteRenderer>().sprite;
		button.texture2 = Art(name + "_pressed");
		button.hasTexture = true;
		return o;
	}

	/// <summary>
	/// Image always uses local z 10, unlike Button and Text, which take z as an argument.
	/// </summary>
	static GameObject Image(string name, Transform parent, float x, float y, bool active = true)
	{
		GameObject o = Obj(name, parent, x, y, 10f, active);
		o.AddComponent<SpriteRenderer>().sprite = Art(name);
		return o;
	}

	/// <summary>
	/// This returns the TextMesh, not the GameObject; its MeshRenderer is added first.
	/// </summary>
	static TextMesh Text(string name, Transform parent, float x, float y, float z = 10f, bool active = true)
	{
		GameObject o = Obj(name, parent, x, y, z, active);
		o.AddComponent<MeshRenderer>();
		return o.AddComponent<TextMesh>();
	}

	static void MainMenu()
	{
		Transform hud = HudCamera(0f);
		MainMenuScript menu = Obj("MainMenu", hud).AddComponent<MainMenuScript>();
		menu.HudCamera = hud.GetComponent<Camera>();
		menu.playButton = Button("playButton", hud, 0f, 0f);
		menu.moreappsButton = Button("moreappsButton", hud, 0f, -2f);
		// exitDialog sits at local z 9, one unit nearer the camera than the menu buttons, and its
		// yes and no buttons at local z 0 share that depth.
		menu.exitDialog = Obj("exitDialog", hud, 0f, -5f, 9f);
		menu.exitDialogYesButton = Button("exitDialogYesButton", menu.exitDialog.transform, -1.5f, 0f, 0f);
		menu.exitDialogNoButton = Button("exitDialogNoButton", menu.exitDialog.transform, 1.5f, 0f, 0f);
		menu.clip = Clip("click");
		// The click AudioSource goes on the MainMenu object itself, reached through
		// menu.gameObject.
		menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
	}

	static void VehicleSelection()
	{
		Transform hud = HudCamera(0f);
		VehicleSelectionScript selection = Obj("VehicleSelection", hud).AddComponent<VehicleSelectionScript>();
		selection.vehicles = new GameObject[3];
		selection.details = new VehicleSelectionScript.VehicleDetails[3];
		// Stats trade handling for acceleration and speed: i 0 gives acceleration 0.5, handling
		// 0.9, speed 0.6; i 2 gives 0.9, 0.5 and 1.0.
		for (int i = 0; i < 3; i++)
		{
			// All three vehicle images share one spot and are built inactive, so the load wakes no
			// script on them.
			selection.vehicles[i] = Image("vehicle_" + (i + 1), hud, 0f, 1f, false);
			selection.details[i] = new VehicleSelectionScript.VehicleDetails { acceleration = 0.5f + 0.2f * i, handling = 0.9f - 0.2f * i, speed = 0.6f + 0.2f * i };
		}
		selection.acceleration = Image("acceleration", hud, 3f, -1f);
		selection.handling = Image("handling", hud, 3f, -2f);
		selection.speed = Image("speed", hud, 3f, -3f);
		// Unlike the other scenes, these four fields take the DialogButton component rather than
		// its GameObject.
		selection.leftButton = Button("leftButton", hud, -6f, 1f).GetComponent<DialogButton>();
		selection.rightButton = Button("rightButton", hud, 6f, 1f).GetComponent<DialogButton>();
		selection.nextButton = Button("nextButton", hud, 6f, -4f).GetComponent<DialogButton>();
		selection.backButton = Button("backButton", hud, -6f, -4f).GetComponent<DialogButton>();
		selection.audioSource = selection.gameObject.AddComponent<AudioSource>();
		selection.audioClip = Clip("click");
	}

	static void LevelSelection()
	{
		Transform hud = HudCamera(0f);
		LevelSelectionScript selection = Obj("LevelSelection", hud).AddComponent<LevelSelectionScript>();
		selection.levelNumber = Image("levelNumber", hud, 0f, 3f);
		// levelImage and lockedImage both sit at the HUD origin and start active; loadingImage, at
		// the same spot, starts inactive.
		selection.levelImage = Image("levelImage", hud, 0f, 0f);
		selection.lockedImage = Image("lockedImage", hud, 0f, 0f);
		selection.leftBtn = Button("leftBtn", hud, -6f, 0f);
		selection.rightBtn = Button("rightBtn", hud, 6f, 0f);
		selection.backBtn = Button("backBtn", hud, -6f, -4f);
		selection.driveBtn = Button("driveBtn", hud, 6f, -4f);
		// lockDialog starts 7 units below centre; its OK button at local (0, -1, 0) ends at world
		// (0, -8, -1).
		selection.lockDialog = Obj("lockDialog", hud, 0f, -7f, 9f);
		selection.lockDialogOkButton = Button("lockDialogOkButton", selection.lockDialog.transform, 0f, -1f, 0f);
		selection.loadingImage = Image("loadingImage", hud, 0f, 0f, false);
		selection.clickSound = Clip("click");
	}

	/// <summary>
	/// Level_1: the player's boat on the water at the origin facing +z, ten levels of five checkpoints
	/// 100 units apart along +z, rivals in the odd levels (1, 3, 5 ...) and none in the even ones.
	/// The HUD sits 1000 units above the course.
	/// </summary>
	static void Race()
	{
		// Race objects are wired to the bridge here; the four control buttons further down get the
		// bridge directly through their gamePlayeBridge field.
		GamePlayBridge bridge = Obj("GamePlayBridge", null).AddComponent<GamePlayBridge>();

		GameObject boat = Obj("Boat", null, 0f, 0.5f, 0f);
		boat.tag = "Boat";
		boat.AddComponent<BoxCollider>().size = new Vector3(2f, 1f, 4f);
		boat.AddComponent<Rigidbody>();
		bridge.player = boat;
		// Both motors live on the boat object, and bikeControl is wired so BoatController can
		// reach the BikeControl beside it.
		bridge.boatController = boat.AddComponent<BoatController>();
		bridge.bikeController = boat.AddComponent<BikeControl>();
		bridge.boatController.bikeControl = bridge.bikeController;
		// Three boat_ models hang at the boat's origin, as many as the vehicles in Vehicle
		// Selection.
		bridge.boatController.boats = new GameObject[3];
		for (int i = 0; i < 3; i++)
			bridge.boatController.boats[i] = Obj("boat_" + (i + 1), boat.transform);
		// The fountain is placed 2 units behind the boat's origin along z and the splash 2 ahead.
		bridge.boatController.particleFountain = Obj("fountain", boat.transform, 0f, 0f, -2f).AddComponent<ParticleEmitter>();
		bridge.boatController.particleFountain.minSize = 1f;
		bridge.boatController.particleFountain.maxSize = 1.5f;
		bridge.boatController.particleFountain.minEnergy = 1.5f;
		bridge.boatController.particleFountain.maxEnergy = 2f;
		bridge.boatController.splash = Obj("splash", boat.transform, 0f, 0f, 2f).AddComponent<ParticleEmitter>();
		bridge.arrow = Obj("Arrow", boat.transform, 0f, 3f, 0f).AddComponent<Arrow>();

		GameObject water = Obj("Water", null, 0f, -0.5f, 0f);
		water.tag = "water";
		// The water box is 400 units across and 2000 long in z, while checkpoints end at z 500 and
		// waypoints at z 600.
		water.AddComponent<BoxCollider>().size = new Vector3(400f, 1.2f, 2000f);

		bridge.checkPointManager = Obj("CheckPointManager", null).AddComponent<CheckPointManager>();
		// Level 0 gets 60 seconds, each later level 5 more, up to 105 for level 9.
		bridge.checkPointManager.levelTimes = new float[10];
		bridge.raceManager = Obj("RaceManager", null).AddComponent<RaceManager>();
		for (int level = 0; level < 10; level++)
		{
			bridge.checkPointManager.levelTimes[level] = 60f + 5f * level;
			// Both managers get one Level_n child per level in the same order, so child index
			// equals the level number; CheckPointManager's Awake keeps only the child at
			// GameConstants.levelNo active.
			Transform checkPoints = Obj("Level_" + (level + 1), bridge.checkPointManager.transform).transform;
			for (int i = 1; i <= 5; i++)
			{
				// Checkpoints 1 to 5 stand on x 0 at z 100 to 500 as trigger boxes 60 wide and 10
				// deep; all start active, and CheckPointManager's Awake leaves only the first on.
				GameObject checkPoint = Obj("CheckPoint_" + i, checkPoints, 0f, 0f, 100f * i);
				BoxCollider box = checkPoint.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = new Vector3(60f, 10f, 10f);
				checkPoint.AddComponent<CheckPointDetector>();
			}
			Transform area = Obj("Level_" + (level + 1), bridge.raceManager.transform).transform;
			Transform rivals = Obj("Rivals", area).transform;
			Transform paths = Obj("Paths", area).transform;
			Text("counterFlag", Obj("Flag", area).transform, 0f, 5f, 20f);
			// Testing level % 2 in the loop condition gives rivals to indexes 0, 2, 4 ..., which
			// are Level_1, Level_3, Level_5 ...; the other levels keep empty Rivals and Paths.
			for (int r = 0; level % 2 == 0 && r < 3; r++)
			{
				// Lanes alternate sides and widen every two rivals: r 0 gives x -10, r 1 gives
				// +10, r 2 gives -20, since 1 + 2 / 2 is 2 in integer division.
				float x = (r % 2 == 0 ? -10f : 10f) * (1 + r / 2);
				PathManager path = Obj("Path_" + (r + 1), paths).AddComponent<PathManager>();
				// Six waypoints at z 100 to 600 in the rival's lane, the last one beyond the fifth
				// checkpoint.
				for (int i = 1; i <= 6; i++)
					Obj("Waypoint_" + i, path.transform, x, 0.5f, 100f * i);
				GameObject rival = Obj("Rival_" + (r + 1), rivals, x, 0.5f, 0f);
				rival.AddComponent<BoatRaceController>();
				hoMove mover = rival.AddComponent<hoMove>();
				// Rivals get 40, 45 and 50 units a second; the hoMove here stays put until
				// StartMove is called.
				mover.speed = 40f + 5f * r;
				mover.pathContainer = path;
			}
		}

		// Lifting this camera to y 1000 keeps HUD items far from the course: pauseButton at local
		// (6.5, 4, 10) lands at world (6.5, 1004, 0).
		Transform hud = HudCamera(1000f);
		HudScript hudScript = hud.gameObject.AddComponent<HudScript>();
		bridge.hudScript = hudScript;
		hudScript.pauseButton = Button("pauseButton", hud, 6.5f, 4f);
		hudScript.positionText = Text("positionText", hud, -6f, 4f);
		hudScript.timeText = Text("timeText", hud, 0f, 4f);
		hudScript.timerText = Text("timerText", hud, -1f, 4f);
		hudScript.timerText.text = "Time";
		// controls and at are parallel: entry i names a control and gives its local x and y, and
		// exactly one of the four flags below is true for it.
		string[] controls = { "upButton", "downButton", "leftButton", "rightButton" };
		float[,] at = { { 6f, -2.5f }, { 6f, -4f }, { -6.5f, -3.5f }, { -4.5f, -3.5f } };
		for (int i = 0; i < 4; i++)
		{
			// These controls get a collider and a ControlButtonScript but no SpriteRenderer or
			// DialogButton, unlike those made by Button.
			GameObject control = Obj(controls[i], hud, at[i, 0], at[i, 1], 10f);
			control.AddComponent<BoxCollider>();
			ControlButtonScript script = control.AddComponent<ControlButtonScript>();
			script.gamePlayeBridge = bridge;
			script.upButton = i == 0;
			script.downButton = i == 1;
			script.leftButton = i == 2;
			script.rightButton = i == 3;
		}

		// The pause and game-over dialogs are built inactive at local z 8, nearer the camera than
		// the HUD items, so the load wakes none of their scripts.
		GameObject pause = Obj("pauseDialog", hud, 0f, 0f, 8f, false);
		hudScript.pauseDialog = pause;
		PauseDialogScript pauseScript = pause.AddComponent<PauseDialogScript>();
		// restartButton and homeButton also exist under the game-over dialog, and positionText
		// under both the HUD and that dialog; Player clicks the first active object with the name,
		// in creation order.
		pauseScript.resumeButton = Button("resumeButton", pause.transform, 0f, 1.5f, 0f);
		pauseScript.restartButton = Button("restartButton", pause.transform, 0f, 0f, 0f);
		pauseScript.homeButton = Button("homeButton", pause.transform, 0f, -1.5f, 0f);

		GameObject gameOver = Obj("gameOverDialog", hud, 0f, 0f, 8f, false);
		hudScript.gameOverDialog = gameOver;
		// This SpriteRenderer starts empty; the two background sprites below sit on no renderer.
		gameOver.AddComponent<SpriteRenderer>();
		GameOverDialogScript over = gameOver.AddComponent<GameOverDialogScript>();
		over.removeads = Image("removeads", gameOver.transform, 0f, 3f, false);
		over.levelCompleteBg = Art("level_complete_bg");
		over.levelFailBg = Art("level_fail_bg");
		over.positionText = Text("positionText", gameOver.transform, 0f, 1.5f, 0f, false);
		over.restartButton = Button("restartButton", gameOver.transform, -2f, -2f, 0f);
		over.nextButton = Button("nextButton", gameOver.transform, 2f, -2f, 0f);
		over.homeButton = Button("homeButton", gameOver.transform, 0f, -2f, 0f);
		over.levelCompleteSound = Clip("level_complete");
		over.gameOverSound = Clip("game_over");
		over.buttonSound = Clip("click");
		// rateUsDialog starts inactive, 15 units below the game-over dialog and one unit nearer
		// the camera.
		over.rateUsDialog = Obj("rateUsDialog", gameOver.transform, 0f, -15f, -1f, false);
		RateUsDialogScript rateUs = over.rateUsDialog.AddComponent<RateUsDialogScript>();
		// As in Vehicle Selection, rateUs keeps DialogButton components, not GameObjects.
		rateUs.reviewButton = Button("reviewButton", over.rateUsDialog.transform, -2f, 0f, 0f).GetComponent<DialogButton>();
		rateUs.feedbackButton = Button("feedbackButton", over.rateUsDialog.transform, 0f, 0f, 0f).GetComponent<DialogButton>();
		rateUs.closeButton = Button("closeButton", over.rateUsDialog.transform, 2f, 0f, 0f).GetComponent<DialogButton>();

		SoundManager sound = Obj("SoundManager", null).AddComponent<SoundManager>();
		bridge.soundManager = sound;
		sound.clickSound = Clip("click");
		// Four separate AudioSources sit on one SoundManager object; clickSound is the only clip
		// set here.
		sound.effectSound = sound.gameObject.AddComponent<AudioSource>();
		sound.engineSound = sound.gameObject.AddComponent<AudioSource>();
		sound.waterBg = sound.gameObject.AddComponent<AudioSource>();
		sound.bgMusic = sound.gameObject.AddComponent<AudioSource>();
	}
}
