/*
 * Each test starts from Game.Reset, builds bare objects inside Host.Build, fills the fields a
 * scene would fill, then runs frames with Host.Step or Host.Run and checks positions, active
 * flags, text and captured output. Obj places a named object under an optional parent at a local
 * z, and Mover builds on it to give a hoMove a PathManager with a single waypoint. The last test
 * instead loads build scene 1 and also checks the GameConstants rules for ads, the restore button
 * and Reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scripts that no scene of this game holds, put on objects as a scene would put them.</summary>
public class ComponentTests
{
	/// <summary>
	/// localPosition is set after parenting, so z is measured from the parent; with no parent the
	/// object sits at the root.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float z = 0f)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(0f, 0f, z);
		return o;
	}

	/// <summary>
	/// The hierarchy is mover, then path, then waypoint, the waypoint pathZ along z from the path,
	/// so each mover gets a one-point route.
	/// </summary>
	static hoMove Mover(string name, Transform parent, float pathZ)
	{
		hoMove mover = Obj(name, parent).AddComponent<hoMove>();
		mover.pathContainer = Obj("path", mover.transform).AddComponent<PathManager>();
		Obj("waypoint", mover.pathContainer.transform, pathZ);
		return mover;
	}

	[Fact]
	public void PoliceLightSirenSwapsTheLightsEveryFifthOfASecond()
	{
		Game.Reset();
		PoliceLightSiren siren = null;
		Host.Build(() => { siren = Obj("siren").AddComponent<PoliceLightSiren>(); siren.blueLight = Obj("blue"); siren.redLight = Obj("red"); });
		Host.Step();
		// After the first frame blue is on and red off; each further 0.2 s swaps them.
		Assert.True(siren.blueLight.activeSelf && !siren.redLight.activeSelf);
		Host.Run(0.2f);
		Assert.True(!siren.blueLight.activeSelf && siren.redLight.activeSelf);
		Host.Run(0.2f);
		Assert.True(siren.blueLight.activeSelf && !siren.redLight.activeSelf);
	}

	[Fact]
	public void EnemyCarsManagerEnablesItsCarsInBatchesWithTheirBatchSpeeds()
	{
		Game.Reset();
		EnemyCarsManager manager = null;
		Host.Build(() =>
		{
			manager = Obj("cars").AddComponent<EnemyCarsManager>();
			manager.delayBetweenSets = 1f;
			// All five cars start inactive with their waypoint far ahead at z 1000, so they keep
			// moving forward once the manager turns them on.
			for (int i = 0; i < 5; i++)
				Mover("car_" + i, manager.transform, 1000f).gameObject.SetActive(false);
		});
		hoMove[] cars = Host.objects.Select(o => o.GetComponent<hoMove>()).Where(c => c != null).ToArray();
		Host.Run(0.1f);
		// Cars come in batches of two: two by 0.1 s, four after one more delayBetweenSets of 1 s,
		// then the fifth after another second.
		Assert.Equal(2, cars.Count(c => c.gameObject.activeSelf));
		Assert.True(cars[0].transform.position.z > 0f && cars[1].transform.position.z > 0f);
		Host.Run(1f);
		Assert.Equal(4, cars.Count(c => c.gameObject.activeSelf));
		Host.Run(1f);
		Assert.Equal(5, cars.Count(c => c.gameObject.activeSelf));
		// Row i / 2 is the batch of car i, so car 3 uses row 1 and must have speed 26 to 35; the
		// upper bound is one less, matching int Random.Range, which leaves max out.
		int[,] ranges = { { 25, 35 }, { 26, 36 }, { 27, 37 } };
		for (int i = 0; i < 5; i++)
			Assert.InRange(cars[i].speed, ranges[i / 2, 0], ranges[i / 2, 1] - 1);
	}

	[Fact]
	public void PlayerManagerShowsThePathOfTheLevelAndMovesThePlayerAlongIt()
	{
		Game.Reset();
		GameConstants.levelNo = 6;
		PlayerManager manager = null;
		Host.Build(() =>
		{
			manager = Obj("playerManager").AddComponent<PlayerManager>();
			manager.pathManager = Obj("paths");
			for (int i = 0; i < 5; i++)
				Obj("waypoint", Obj("path_" + i, manager.pathManager.transform).AddComponent<PathManager>().transform, 100f * (i + 1));
			manager.player = Obj("player");
			manager.player.AddComponent<hoMove>();
		});
		Host.Run(1f);
		// For levelNo 6 only the second path (index 1, waypoint at z 200) should be shown, and
		// after 1 s the player should be at z 10.
		for (int i = 0; i < 5; i++)
			Assert.Equal(i == 1, manager.pathManager.transform.GetChild(i).gameObject.activeSelf);
		Assert.Equal(10f, manager.player.transform.position.z, 1);
	}

	/// <summary>
	/// Three buttons at x -3, x 3 and y 3, each with a unit BoxCollider; a ray from the HUD camera
	/// at z -10 runs along +z and meets them at z 0.
	/// </summary>
	static PauseMenuScript PauseMenu()
	{
		PauseMenuScript menu = null;
		Host.Build(() =>
		{
			GameObject camera = Obj("HUDCamera", null, -10f);
			camera.tag = "HUDCamera";
			menu = Obj("pauseMenu").AddComponent<PauseMenuScript>();
			menu.HudCamera = camera.AddComponent<Camera>();
			menu.text = menu.gameObject.AddComponent<TextMesh>();
			menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
			menu.mainMenuButton = Obj("mainMenuButton");
			menu.restartButton = Obj("restartButton");
			menu.resumeButton = Obj("resumeButton");
			menu.mainMenuButton.transform.localPosition = new Vector3(-3f, 0f, 0f);
			menu.restartButton.transform.localPosition = new Vector3(3f, 0f, 0f);
			menu.resumeButton.transform.localPosition = new Vector3(0f, 3f, 0f);
			menu.mainMenuButton.AddComponent<BoxCollider>();
			menu.restartButton.AddComponent<BoxCollider>();
			menu.resumeButton.AddComponent<BoxCollider>();
		});
		Host.Step();
		return menu;
	}

	[Fact]
	public void PauseMenuShowsTheMissionResumesAndItsButtonsLoadTheirScenes()
	{
		Game.Reset();
		GameConstants.levelNo = 3;
		PlayerPrefs.SetInt("Level", 3);
		// With levelNo 3 the text shows that level's mission; restart is then expected to load
		// scene 4 and undo the paused timeScale.
		Assert.Equal("Destroy All Chasing Enemy Cars", PauseMenu().text.text);
		Time.timeScale = 0f;
		Game.Do("click restartButton");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);

		Game.Reset();
		PauseMenu();
		Time.timeScale = 0f;
		Game.Do("click mainMenuButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);

		Game.Reset();
		PauseMenu();
		// Game.Reset leaves prefs empty, so Level reads 0 and restart asks for a scene Level_0,
		// which the output reports as missing; loadedLevel is then -1.
		Game.Do("click restartButton");
		Assert.Equal(-1, Application.loadedLevel);
		Assert.Contains("no scene Level_0", Game.output.ToString());

		Game.Reset();
		PauseMenuScript menu = PauseMenu();
		Time.timeScale = 0f;
		Game.Do("click resumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void TextAnimationShowsTheScoreRisesAndGoesAfterThreeSeconds()
	{
		Game.Reset();
		TextAnimation text = null;
		Host.Build(() => { text = Obj("score").AddComponent<TextAnimation>(); text.gameObject.AddComponent<TextMesh>(); });
		text.showScore(25);
		// The score gets a plus sign; one frame later the text stands 2 units up, and it is
		// destroyed only once 3 s have passed.
		Assert.Equal("+25", text.GetComponent<TextMesh>().text);
		Host.Step();
		Assert.Equal(2f, text.transform.position.y, 3);
		Host.Run(2.9f);
		Assert.Contains(text.gameObject, Host.objects);
		Host.Run(0.1f);
		Assert.DoesNotContain(text.gameObject, Host.objects);
	}

	[Fact]
	public void SmoothRotationTurnsWithDragsAndHoldsTheVerticalLimit()
	{
		Game.Reset();
		SmoothRotationScript rotation = null;
		Host.Build(() => { rotation = Obj("model").AddComponent<SmoothRotationScript>(); rotation.FrontViewCamera = Obj("camera").AddComponent<Camera>(); });
		Input.SetTouch(0, new Vector2(100f, 100f), TouchPhase.Began);
		Host.Step();
		Input.SetTouch(0, new Vector2(150f, 100f), TouchPhase.Moved);
		Host.Run(2f);
		// A 50 px drag to the right should turn y by 50 × 0.18 = 9 degrees and leave x at 0.
		Assert.Equal(50f * 0.18f, rotation.transform.localEulerAngles.y, 1);
		Assert.Equal(0f, rotation.transform.localEulerAngles.x, 3);

		// Five upward moves drag 500 px vertically in all; x is expected to stop at the limit of
		// -30 degrees instead of following further.
		for (int i = 0; i < 5; i++)
		{
			Input.SetTouch(0, new Vector2(150f, 200f + 100f * i), TouchPhase.Moved);
			Host.Step();
		}
		Host.Run(3f);
		Assert.Equal(-30f, rotation.transform.localEulerAngles.x, 1);
	}

	[Fact]
	public void EnvColliderPlacementAddsBoxCollidersToMatchingDirectChildrenOnly()
	{
		Game.Reset();
		GameObject rock = null, tree = null, other = null, deep = null;
		Host.Build(() =>
		{
			EnvColliderPlacement placement = Obj("environment").AddComponent<EnvColliderPlacement>();
			placement.nameContain = "rock";
			rock = Obj("big_rock", placement.transform);
			tree = Obj("tree", placement.transform);
			other = Obj("rock_2", placement.transform);
			deep = Obj("rock_3", tree.transform);
		});
		// Only direct children whose names contain rock get a collider: big_rock and rock_2 do,
		// tree does not, and rock_3 is skipped because it sits under tree.
		Host.Step();
		Assert.NotNull(rock.GetComponent<BoxCollider>());
		Assert.NotNull(other.GetComponent<BoxCollider>());
		Assert.Null(tree.GetComponent<BoxCollider>());
		Assert.Null(deep.GetComponent<BoxCollider>());
	}

	[Fact]
	public void SetCenterOfMassKeepsTheRigidbodyOnCom()
	{
		Game.Reset();
		SetCenterOFMass setter = null;
		Host.Build(() => { setter = Obj("car").AddComponent<SetCenterOFMass>(); setter.gameObject.AddComponent<Rigidbody>(); setter.com = new Vector3(0f, -1f, 0.5f); });
		Host.Step();
		Assert.Equal(setter.com, setter.GetComponent<Rigidbody>().centerOfMass);
		// A later change to com must reach the Rigidbody by the next frame, not only at start.
		setter.com = new Vector3(0f, -2f, 0f);
		Host.Step();
		Assert.Equal(setter.com, setter.GetComponent<Rigidbody>().centerOfMass);
	}

	[Fact]
	public void RemoveAdsPurchaseStoresTheFlagAndDestroysTheBannerAndGameConstantsKeepTheirRules()
	{
		Game.Load(1);
		MainMenuScript menu = Game.Get<MainMenuScript>();
		menu.removeAds_OnClickListener(null);
		menu.restore_OnClickListener(null);
		Assert.Contains("Remove Ads called", Game.output.ToString());
		Assert.Contains("restore called", Game.output.ToString());
		// Reporting the remove-ads purchase stores showAds 1 and destroys the banner; once showAds
		// is 1, restore must print nothing.
		menu.StoreSuccessfullEventListener(GameConstants.inAppStringForRemoveAds);
		Assert.Equal(1, PlayerPrefs.GetInt("showAds"));
		Assert.Contains("[ads] banner destroyed", Game.output.ToString());
		Game.Reset();
		menu.removeAds_OnClickListener(null);
		Assert.Contains("Remove Ads called", Game.output.ToString());
		PlayerPrefs.SetInt("showAds", 1);
		menu.removeAds_OnClickListener(null);
		menu.restore_OnClickListener(null);
		Assert.DoesNotContain("restore called", Game.output.ToString());

		GameConstants.DisableAds();
		Assert.False(GameConstants.isAdsEnabled);
		// With ads off but unlocked unset the restore button stays enabled; unlocked 1 disables
		// it.
		Assert.False(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled());

		GameConstants.levelNo = 5;
		GameConstants.totalCash = 700;
		GameConstants.totalCoins = 30;
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		// Reset clears the four flags and the coins but keeps levelNo and totalCash.
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
		Assert.Equal(5, GameConstants.levelNo);
		Assert.Equal(700, GameConstants.totalCash);
	}
}
