/*
 * Loads build scenes 1 and 4 and checks a dialog button's click rule and the checkpoint manager's
 * distance and total-time answers.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void DialogButtonClicksOnlyWhenPressAndReleaseLandOnIt()
	{
		Game.Load(1);
		int clicks = 0;
		Game.Find("moreappsButton").GetComponent<DialogButton>().TouchDown_Click_Event += button => clicks++;
		Game.Do("click moreappsButton");
		Assert.Equal(1, clicks);

		Vector3 on = Game.Get<Camera>().WorldToScreenPoint(Game.Find("moreappsButton").transform.position);
		Input.SetMouse(on, true);
		Host.Step();
		// The release comes at (900, 600), off the button, so a press that began on it must not
		// add a second click.
		Input.SetMouse(new Vector3(900f, 600f, 0f), false);
		Host.Step();
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void CheckPointManagerAnswersDistancesAndMinusTenPastTheLast()
	{
		Game.Load(4, 1);
		CheckPointManager manager = Game.Get<CheckPointManager>();
		Assert.Equal(60f, manager.getDistancefromSpecificCheckPoint(0, new Vector3(0f, 0f, 40f)), 3);
		Assert.Equal(-10f, manager.getDistancefromSpecificCheckPoint(5, new Vector3()));
		Assert.Equal(65f, manager.getTotalTimeOfLevel());
	}
}
