/*
 * Loads build scenes 0 to 3 (splash, main menu, vehicle selection, level selection) and drives
 * them with Game.Do commands such as click, key, wait, pause and resume. The tests check the scene
 * loaded next, object states, saved prefs and the tagged console lines the game prints. Each test
 * begins with Game.Load or Game.Reset, so prefs and output start clean, and some reload a scene
 * partway through to try a second path.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLogsItsViewAndMovesOnToTheMainMenuAfterOneAndAHalfSeconds()
	{
		Game.Load(0);
		// At 1.4 s the splash is still up; the switch to scene 1 comes by 1.5 s.
		Game.Do("wait 1.4");
		Assert.Equal(0, Application.loadedLevel);
		Game.Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("[analytics] view SplashScreen", Game.output.ToString());
	}

	[Fact]
	public void MainMenuSetsUpItsAdsAndViewThenPlayAndMoreAppsAnswer()
	{
		Game.Load(1);
		string started = Game.output.ToString();
		// Carriage returns are dropped so the expected lines, in this exact order, match whatever
		// line ending Console writes.
		Assert.Contains("[ads] banner banner set up at TopLeft\n[ads] load interstitial_start\n[ads] banner shown\n[analytics] view Main_Menu", started.Replace("\r", ""));
		Game.Do("click moreappsButton");
		Assert.Contains("[audio] click\n[app] open market://search", Game.output.ToString().Replace("\r", ""));
		Game.Do("click playButton");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EscapeBringsTheExitDialogInNoTakesItOutAndYesQuits()
	{
		Game.Load(1);
		MainMenuScript menu = Game.Get<MainMenuScript>();
		Game.Do("key Escape", "wait 1");
		Assert.Contains("[ads] show interstitial_start", Game.output.ToString());
		// Escape shows the start interstitial and within 1 s slides the exit dialog to y 0.5.
		Assert.Equal(0.5f, menu.exitDialog.transform.localPosition.y, 3);
		Assert.True(menu.isAdShownOnEscape);

		Game.Do("click exitDialogNoButton", "wait 0.5");
		Assert.True(menu.isAdShownOnEscape);
		// The flag stays set 0.5 s after No and is cleared only once the dialog is back at y -5,
		// checked 1.1 s after the click.
		Game.Do("wait 0.6");
		Assert.Equal(-5f, menu.exitDialog.transform.localPosition.y, 3);
		Assert.False(menu.isAdShownOnEscape);

		Game.Do("key Escape", "wait 1", "click exitDialogYesButton");
		Assert.True(Host.quit);
		// Yes destroys the four ads in this order before quitting.
		Assert.Contains("[ads] destroy main_menu\n[ads] destroy selection\n[ads] destroy game_over\n[ads] destroy game_exit\n[app] quit", Game.output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void OnlyComingBackToTheAppReinitialisesAnalytics()
	{
		// In both the main menu and level selection, pause alone must not start analytics; resume
		// does.
		foreach (int scene in new[] { 1, 3 })
		{
			Game.Load(scene);
			Game.Do("pause");
			Assert.DoesNotContain("[analytics] initialised", Game.output.ToString());
			Game.Do("resume");
			Assert.Contains("[analytics] initialised", Game.output.ToString());
		}
	}

	[Fact]
	public void VehicleSelectionPagesTheVehiclesAndSetsTheirStatBars()
	{
		Game.Load(2);
		VehicleSelectionScript selection = Game.Get<VehicleSelectionScript>();
		Assert.Contains("[analytics] view VehicleSelectionScreen", Game.output.ToString());
		Assert.True(selection.vehicles[0].activeSelf);
		Assert.False(selection.leftButton.gameObject.activeSelf);

		// Two right clicks from vehicle 0 reach index 2, where the right button hides; each stat
		// bar's x scale equals that vehicle's detail value.
		Game.Do("click rightButton", "click rightButton");
		Assert.Equal(2, GameConstants.vehiclIndex);
		Assert.False(selection.vehicles[0].activeSelf || selection.vehicles[1].activeSelf);
		Assert.True(selection.vehicles[2].activeSelf);
		Assert.False(selection.rightButton.gameObject.activeSelf);
		Assert.Equal(selection.details[2].acceleration, selection.acceleration.transform.localScale.x);
		Assert.Equal(selection.details[2].handling, selection.handling.transform.localScale.x);
		Assert.Equal(selection.details[2].speed, selection.speed.transform.localScale.x);

		Game.Do("click leftButton");
		Assert.Equal(1, GameConstants.vehiclIndex);
		Assert.True(selection.vehicles[1].activeSelf && !selection.vehicles[2].activeSelf);
		Assert.Equal(selection.details[1].speed, selection.speed.transform.localScale.x);
		Assert.True(selection.rightButton.gameObject.activeSelf && selection.leftButton.gameObject.activeSelf);

		Game.Do("click nextButton");
		Assert.Equal(3, Application.loadedLevel);
		Game.Load(2);
		Game.Do("click backButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLocksLevelsAboveTheUnlockedOneAndDrivesIntoAnUnlockedOne()
	{
		Game.Load(3);
		LevelSelectionScript selection = Game.Get<LevelSelectionScript>();
		// Empty prefs leave level 1 as the only unlocked one.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Contains("[ads] show interstitial_start", Game.output.ToString());
		Assert.Equal("2D/level_selection/level_num/level_num_1", selection.levelNumber.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(selection.leftBtn.activeSelf || selection.lockedImage.activeSelf);

		Game.Do("click rightBtn");
		Assert.True(selection.lockedImage.activeSelf);
		Assert.Equal("2D/level_selection_image/level_selection_image_2", selection.levelImage.GetComponent<SpriteRenderer>().sprite.name);
		// A locked level opens the lock dialog at y 0 and stays on scene 3; OK slides it back to y
		// -7.
		Game.Do("click driveBtn", "wait 1");
		Assert.Equal(0f, selection.lockDialog.transform.position.y, 3);
		Assert.Equal(3, Application.loadedLevel);
		Game.Do("click lockDialogOkButton", "wait 1");
		Assert.Equal(-7f, selection.lockDialog.transform.position.y, 3);

		Game.Do("click leftBtn");
		Assert.False(selection.lockedImage.activeSelf || selection.leftBtn.activeSelf);
		Game.Do("click driveBtn");
		// Page 1 drives with levelNo 0 and Level pref 1, loading scene 4.
		Assert.Equal(0, GameConstants.levelNo);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionPagesToTenAndGoesBackOrHome()
	{
		Game.Reset();
		PlayerPrefs.SetInt("UnlockedLevel", 4);
		Host.Load(3);
		LevelSelectionScript selection = Game.Get<LevelSelectionScript>();
		for (int i = 0; i < 3; i++)
			Game.Do("click rightBtn");
		// With UnlockedLevel 4, page 4 is still open; six more clicks reach page 10, the last,
		// where the right button hides and the level is locked.
		Assert.False(selection.lockedImage.activeSelf);
		for (int i = 0; i < 6; i++)
			Game.Do("click rightBtn");
		Assert.False(selection.rightBtn.activeSelf);
		Assert.True(selection.lockedImage.activeSelf);
		Assert.Equal("2D/level_selection/level_num/level_num_10", selection.levelNumber.GetComponent<SpriteRenderer>().sprite.name);

		Game.Do("click backBtn");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Host.Load(3);
		// Escape here goes to the main menu, scene 1, while back goes to scene 2.
		Game.Do("key Escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void DialogButtonLooksPressedWhileHeldAndFollowsTheScreenAspect()
	{
		Game.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Host.Load(2);
		Host.Step();
		Transform right = Game.Find("rightButton").transform;
		// The screen is 1280×720 against the default 960×640, so x positions and x scales grow by
		// 640/960 × 1280/720 ≈ 1.185: the right button at x 6 moves to about 7.11, while the y
		// scale stays 1.
		Assert.Equal(6f * 640f / 960f * 1280f / 720f, right.localPosition.x, 3);
		Assert.Equal(640f / 960f * 1280f / 720f, right.localScale.x, 3);
		Assert.Equal(1f, right.localScale.y);

		float scale = right.localScale.x;
		Input.SetMouse(Game.Get<Camera>().WorldToScreenPoint(right.position), true);
		Host.Run(1f);
		// Held for 1 s the button shows its pressed sprite and both scales shrink by 0.5; release
		// restores the sprite and the x scale.
		Assert.Equal("rightButton_pressed", right.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(scale - 0.5f, right.localScale.x, 1);
		Assert.Equal(0.5f, right.localScale.y, 1);
		Input.SetMouse(Input.mousePosition, false);
		Host.Run(1f);
		Assert.Equal("rightButton", right.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(scale, right.localScale.x, 3);
	}
}
