/*
 * Tests the office start flow. The door slides over its set time, and two seconds after the click
 * the saved level loads, or the passed-game panel opens when the game is over. The date panel's
 * button loads the saved level one second after it is pressed, whether in a level or in the
 * office.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OfficeTests : GameTest
{
	[Fact]
	public void StartSlidesTheDoorAndLoadsTheSavedLevelTwoSecondsLater()
	{
		PlayerPrefs.SetInt("curLevel", 2);
		Program.PlaceScene("office");
		MenClick door = EngineHost.Find("OfficePanel/men").GetComponent<MenClick>();
		// The slide's end and duration are set before the tick that starts the door.
		door.end = new Vector2(300, 0);
		door.time = 0.5f;
		EngineHost.Tick();
		GameObject start = EngineHost.Find("OfficePanel/start_btn");

		EngineHost.Click(start);
		// At 0.6 seconds, past the 0.5-second slide, the door is at its end point and start is
		// hidden.
		EngineHost.Run(0.6f);
		Assert.False(start.activeSelf);
		Assert.Equal(new Vector3(300, 0, 0), door.transform.localPosition);
		// The level is still not loaded at 1.8 seconds but is loaded by 2.1, with cur_level read
		// from curLevel.
		EngineHost.Run(1.2f);
		Assert.NotEqual("loading", SceneManager.GetActiveScene().name);

		EngineHost.Run(0.3f);
		Assert.Equal(2, GameManager.cur_level);
		Assert.Equal("loading", SceneManager.GetActiveScene().name);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void StartOpensThePassedGamePanelWhenTheGameIsOver()
	{
		GameManager.GetInstance().SetIsPassOver();
		Program.PlaceScene("office");
		EngineHost.Tick();

		EngineHost.Click(EngineHost.Find("OfficePanel/start_btn"));
		EngineHost.Run(2.5f);
		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/isPassGame(Clone)"));
		Assert.NotNull(EngineHost.Find("OfficePanel"));
	}

	// The date panel's button, pressed in a level or in the office (no live UI manager there).
	[Theory]
	[InlineData("game")]
	[InlineData("office")]
	public void TheDatePanelLoadsTheSavedLevelOneSecondAfterItsButton(string scene)
	{
		PlayerPrefs.SetInt("curLevel", 2);
		GameManager.cur_level = 2;
		Program.PlaceScene(scene);
		// No fields are set; the panel's defaults are all the button needs.
		DatePan date = PlaceScript<DatePan>("Canvas_ui/Root/DatePan", d => { });
		EngineHost.Tick();

		date.ButtononClick(date.gameObject);
		EngineHost.Run(0.5f);
		// Half a second after the press, no uiManager instance is live in either scene.
		Assert.True(uiManager.instance == null);
		Assert.NotEqual("loading", SceneManager.GetActiveScene().name);
		EngineHost.Run(0.6f);
		Assert.Equal("loading", SceneManager.GetActiveScene().name);
		Assert.Empty(EngineHost.Exceptions);
	}
}
