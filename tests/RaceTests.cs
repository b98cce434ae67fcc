/*
 * These xUnit tests drive the racing level through a test host and check what the player sees.
 * Race resets the game, sets the level, the vehicle and two stored counters, loads scene 4 and
 * runs one frame. It then keeps the scene's GamePlayBridge in a static field, which the Point and
 * Dialog helpers read. Tests advance time either with Game.Do commands ("wait", "touch", "click")
 * or with Host.Step and Host.Run. They then assert on HUD text, component state, PlayerPrefs and
 * the log lines gathered in Game.output.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// This field is null until Race runs, so Point and Dialog would throw if called first. A
	/// second Race in the same test replaces it.
	/// </summary>
	static GamePlayBridge bridge;

	/// <summary>Level_1 as the player builds it, for levelNo (levels 0, 2, 4 ... have rivals), after its first frame.</summary>
	static void Race(int levelNo, int vehicle = 0, int gamePlayCount = 0, int rateUs = 0)
	{
		// The constants and prefs are set after the reset and before Host.Load, so the scene's
		// first frame reads them. The first test relies on this: the boat that is shown follows
		// vehiclIndex.
		Game.Reset();
		GameConstants.levelNo = levelNo;
		GameConstants.vehiclIndex = vehicle;
		PlayerPrefs.SetInt("GamePlayCount", gamePlayCount);
		PlayerPrefs.SetInt("RateUs", rateUs);
		Host.Load(4);
		Host.Step();
		bridge = Game.Get<GamePlayBridge>();
	}

	static Vector3 Point(string name)
	{
		// This maps the named object's world position to screen pixels through the HUD camera, so
		// that Input.SetTouch lands on the button where it is drawn.
		return bridge.hudScript.GetComponent<Camera>().WorldToScreenPoint(Game.Find(name).transform.position);
	}

	static GameOverDialogScript Dialog { get { return bridge.hudScript.gameOverDialog.GetComponent<GameOverDialogScript>(); } }

	[Fact]
	public void StartJoinsThePartsShowsTheCountdownTheChosenBoatAndTheCurrentLevelOnly()
	{
		// This loads level 2 with vehicle 2. The loop below checks that, of the race manager's
		// first ten children, only child 2 is active, so the child index matches levelNo.
		Race(2, 2);
		Assert.Same(bridge, bridge.hudScript.gamePlayBridge);
		Assert.Same(bridge, bridge.raceManager.gamePlayeBridge);
		Assert.Equal("1:10", Game.Text("timeText"));
		Assert.Contains("[ads] banner hidden", Game.output.ToString());
		Assert.Contains("[analytics] view GamePlay", Game.output.ToString());
		GameObject[] boats = bridge.boatController.boats;
		Assert.True(boats[2].activeSelf && !boats[0].activeSelf && !boats[1].activeSelf);
		for (int i = 0; i < 10; i++)
			Assert.Equal(i == 2, bridge.raceManager.transform.GetChild(i).gameObject.activeSelf);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneGoThenStartsTheRaceAndTheRivals()
	{
		// Countdown timeline after the first frame: "3" at 1 s, "2" at 3 s, "1" at 5 s and "GO" at
		// 6.5 s, with the race still not started. The race starts by 7.5 s, when the flag hides.
		// The first rival stays at z 0 until the start and moves forward during the next second.
		Race(0);
		RaceManager race = bridge.raceManager;
		Transform rival = race.transform.GetChild(0).GetChild(0).GetChild(0);
		Game.Do("wait 1");
		Assert.Equal("3", race.counterFlag.text);
		Game.Do("wait 2");
		Assert.Equal("2", race.counterFlag.text);
		Game.Do("wait 2");
		Assert.Equal("1", race.counterFlag.text);
		Game.Do("wait 1.5");
		Assert.Equal("GO", race.counterFlag.text);
		Assert.False(race.isGameStarted);
		Game.Do("wait 1");
		Assert.True(race.isGameStarted);
		Assert.False(race.counterFlag.gameObject.activeInHierarchy);
		Assert.Equal(0f, rival.position.z);
		Game.Do("wait 1");
		Assert.True(rival.position.z > 0f);
	}

	[Fact]
	public void WithoutRivalsTheRaceStartsAtOnceAndThePositionTextHides()
	{
		// Level 1 is odd, so it has no rivals: there is no countdown to wait for and no rank to
		// show.
		Race(1);
		Assert.True(bridge.raceManager.isGameStarted);
		Assert.False(bridge.hudScript.positionText.gameObject.activeSelf);
	}

	[Fact]
	public void HudButtonsDriveTheBoatOnlyOnceTheRaceHasStarted()
	{
		Race(0);
		BikeControl bike = bridge.bikeController;
		// A press before the start leaves both the HUD speed and the actual speed at 0.
		Game.Do("touch upButton 1");
		Assert.Equal(0f, bike.hudSpeed);
		Assert.Equal(0f, bike.speed);

		Game.Do("wait 6.5");
		Input.SetTouch(0, Point("upButton"), TouchPhase.Began);
		Host.Run(1f);
		Assert.Equal(1f, bike.hudSpeed);
		Assert.True(bridge.player.transform.position.z > 10f);
		Assert.Equal(1.5f, bridge.soundManager.engineSound.pitch);
		// A second finger that goes down and lifts elsewhere must not clear the hold from finger
		// 0, so hudSpeed stays 1.
		Input.SetTouch(1, new Vector2(480f, 320f), TouchPhase.Began);
		Host.Step();
		Input.SetTouch(1, new Vector2(480f, 320f), TouchPhase.Ended);
		Host.Step();
		Assert.Equal(1f, bike.hudSpeed);
		Input.SetTouch(0, Point("upButton"), TouchPhase.Ended);
		Host.Run(0.1f);
		// Lifting finger 0 drops hudSpeed to 0 and the engine pitch from 1.5 back to 1.
		Assert.Equal(0f, bike.hudSpeed);
		Assert.Equal(1f, bridge.soundManager.engineSound.pitch);

		// After the timed touch ends, the boat's yaw has turned right but hudSteer is back to 0.
		Game.Do("touch rightButton 0.5");
		Assert.True(bridge.player.transform.localEulerAngles.y > 0f);
		Assert.Equal(0f, bike.hudSteer);
	}

	[Fact]
	public void FountainFollowsTheSpeedBandsOnTheWaterAndStopsOffIt()
	{
		Race(1);
		ParticleEmitter fountain = bridge.boatController.particleFountain;
		// Each row holds a speed, then the expected minSize, maxSize, minEnergy and maxEnergy. For
		// example, speed 75 gives size 0.5 to 0.8 and energy 1 to 1.2.
		float[][] bands = { new[] { 30f, 0.3f, 0.6f, 0.5f, 0.8f }, new[] { 75f, 0.5f, 0.8f, 1f, 1.2f }, new[] { 110f, 1f, 1.5f, 1.5f, 2f } };
		foreach (float[] band in bands)
		{
			bridge.bikeController.speed = band[0];
			Host.Step();
			Assert.Equal(new[] { band[1], band[2], band[3], band[4] }, new[] { fountain.minSize, fountain.maxSize, fountain.minEnergy, fountain.maxEnergy });
		}
		// Lifting the player to y 50 takes it off the water, and all four emitter values drop to
		// 0.
		bridge.player.transform.position = new Vector3(0f, 50f, 0f);
		Host.Step();
		Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { fountain.minSize, fountain.maxSize, fountain.minEnergy, fountain.maxEnergy });
	}

	[Fact]
	public void ThroughEveryCheckpointTheLevelIsWonAndNextPlaysTheNextLevel()
	{
		Race(1);
		Transform arrow = bridge.arrow.transform;
		// From x 100 the arrow points toward negative x and positive z, which is where the next
		// checkpoint lies. The player is then moved back to the origin.
		bridge.player.transform.position = new Vector3(100f, 0.5f, 0f);
		Host.Step();
		Assert.True(arrow.forward.x < -0.5f && arrow.forward.z > 0.5f);
		bridge.player.transform.position = new Vector3(0f, 0.5f, 0f);

		Game.Do("touch upButton 3");
		// Three seconds of throttle pass the first checkpoint, and three more reach index 5, the
		// end. The dialog only appears one second after that.
		Assert.Equal(1, bridge.checkPointManager.getCurrentCheckPointIndex());
		Game.Do("touch upButton 3");
		Assert.Equal(5, bridge.checkPointManager.getCurrentCheckPointIndex());
		Assert.False(Dialog.gameObject.activeSelf);
		Game.Do("wait 1");
		Assert.True(Dialog.gameObject.activeSelf);
		Assert.Equal("level_complete_bg", Dialog.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("[audio] level_complete", Game.output.ToString());
		Assert.False(Dialog.positionText.gameObject.activeSelf);
		Assert.True(Dialog.removeads.activeSelf);
		// A win advances levelNo from 1 to 2. Level and UnlockedLevel store 3, one more than the
		// new levelNo, and GamePlayCount rises from 0 to 1.
		Assert.Equal(2, GameConstants.levelNo);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayCount"));

		Game.Do("click nextButton", "wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("1:10", Game.Text("timeText"));
	}

	[Fact]
	public void AfterLevelTenThereIsNoNext()
	{
		// Level 9 is the last one. The dialog hides Next and moves Restart to Next's x, and
		// levelNo stays at 9.
		Race(9);
		Game.Do("touch upButton 6", "wait 1");
		Assert.True(Dialog.gameObject.activeSelf);
		Assert.False(Dialog.nextButton.activeSelf);
		Assert.Equal(Dialog.nextButton.transform.position.x, Dialog.restartButton.transform.position.x);
		Assert.Equal(9, GameConstants.levelNo);
	}

	[Fact]
	public void WithRivalsTheRankCountsCheckpointsThenDistanceAndTheFinishShowsIt()
	{
		Race(0);
		// At 7.2 s the race has started, and the player ranks 1 of 4 (itself plus three rivals).
		Game.Do("wait 7.2");
		Transform rivals = bridge.raceManager.transform.GetChild(0).GetChild(0);
		Assert.Equal("1/4", Game.Text("positionText"));
		// A rival one checkpoint ahead outranks the player, and so does a rival marked as
		// finished. When checkpoint counts tie, distance decides, so a rival placed at z 90 also
		// goes ahead, giving 4/4.
		rivals.GetChild(0).GetComponent<BoatRaceController>().currentIndex = 1;
		Host.Step();
		Assert.Equal("2/4", Game.Text("positionText"));
		rivals.GetChild(1).GetComponent<BoatRaceController>().isCompleted = true;
		Host.Step();
		Assert.Equal("3/4", Game.Text("positionText"));
		rivals.GetChild(2).position = new Vector3(-20f, 0.5f, 90f);
		Host.Step();
		Assert.Equal("4/4", Game.Text("positionText"));

		// This fresh race is finished first. Restart keeps levelNo at 0 and reloads scene 4.
		Race(0);
		Game.Do("wait 7.2", "touch upButton 6", "wait 1");
		Assert.Equal("You Finish \n\n\t\t1", Dialog.positionText.text);
		Game.Do("click restartButton");
		Assert.Equal(0, GameConstants.levelNo);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void WhenTheCountdownRunsOutTheFailDialogShowsWithRestartInNextsPlace()
	{
		Race(1);
		Vector3 next = Dialog.nextButton.transform.localPosition;
		// With 0.5 s left, a 1.6 s wait runs the timer out.
		bridge.hudScript.time = 0.5f;
		Game.Do("wait 1.6");
		Assert.True(Dialog.gameObject.activeSelf);
		Assert.Equal("level_fail_bg", Dialog.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Dialog.nextButton.activeSelf);
		// On failure, Restart takes the local position that Next had before the race.
		Assert.Equal(next, Dialog.restartButton.transform.localPosition);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(bridge.soundManager.engineSound.mute && bridge.soundManager.bgMusic.mute && bridge.soundManager.waterBg.mute);
		string output = Game.output.ToString();
		Assert.Contains("[audio] game_over", output);
		Assert.Contains("[ads] banner shown", output);
		Assert.Contains("[ads] show interstitial_gameplay_end", output);
	}

	[Fact]
	public void PauseFreezesTheTimerAndMutesResumeBringsThemBackHomeLoadsTheMainMenu()
	{
		Race(1);
		SoundManager sound = bridge.soundManager;
		Game.Do("wait 1", "click pauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(sound.engineSound.mute && sound.bgMusic.mute && sound.waterBg.mute);
		// While paused, the HUD timer keeps its value through a 2 s wait.
		float time = bridge.hudScript.time;
		Game.Do("wait 2");
		Assert.Equal(time, bridge.hudScript.time);

		Game.Do("click resumeButton", "wait 1");
		Assert.False(sound.engineSound.mute || sound.bgMusic.mute || sound.waterBg.mute);
		// After resuming, one second of play lowers the timer by more than 0.9.
		Assert.True(bridge.hudScript.time < time - 0.9f);

		// Home loads scene 1 and sets timeScale back to 1 after the pause had set it to 0.
		Game.Do("click pauseButton", "click homeButton");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("[ads] show interstitial_gameplay_end", Game.output.ToString());
	}

	[Fact]
	public void RateUsComesOnTheThirdFifthCompletionUntilReviewed()
	{
		// Each row holds the GamePlayCount stored before the race, the RateUs flag, and whether
		// the dialog should appear (1). Only a count of 2, which the win raises to 3, shows it.
		// Count 4 with RateUs set to 1 stays hidden.
		int[,] cases = { { 1, 0, 0 }, { 2, 0, 1 }, { 3, 0, 0 }, { 4, 1, 0 } };
		for (int i = 0; i < 4; i++)
		{
			Race(1, 0, cases[i, 0], cases[i, 1]);
			Game.Do("touch upButton 6", "wait 1");
			Assert.Equal(cases[i, 2] == 1, Dialog.rateUsDialog.activeSelf);
		}

		Race(1, 0, 2);
		Game.Do("touch upButton 6", "wait 2.6");
		// By 2.6 s after the finish, the dialog has slid to y 0.
		Assert.Equal(0f, Dialog.rateUsDialog.transform.localPosition.y, 3);
		Game.Do("click reviewButton");
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Assert.Contains("[app] open market://details", Game.output.ToString());
		// Reviewing sets RateUs to 1 and opens the market link. Within 1.6 s the dialog hides
		// again, back at y -15.
		Game.Do("wait 1.6");
		Assert.False(Dialog.rateUsDialog.activeSelf);
		Assert.Equal(-15f, Dialog.rateUsDialog.transform.localPosition.y, 3);
	}
}
