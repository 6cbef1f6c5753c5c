/*
 * Drives the game's end states through the engine host. A death object fades to black and reloads
 * the level with a revival talk, the ending panel marks the game passed and its button goes home,
 * and the over tip reports the death count. Each test starts the program and advances engine time
 * with Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndingTests : GameTest
{
	[Fact]
	public void DeathFadesToBlackAndReloadsTheLevelWithTheRevivalTalk()
	{
		Program.Start();
		GameManager.GetInstance().loadLevel(1);
		EngineHost.Run(0.5f);

		// The object is kept inactive until toscreen and deadToLiveTalkId are set; activating it
		// then starts the death.
		GameObject death = EngineHost.Place("Canvas_scene/PanelRoot/death");
		death.SetActive(false);
		deadOP dead = death.AddComponent<deadOP>();
		dead.toscreen = 2;
		dead.deadToLiveTalkId = 2;
		death.SetActive(true);
		SpriteRenderer black = EngineHost.Find("Canvas_scene/PanelRoot/BlackScreen(Clone)/11").GetComponent<SpriteRenderer>();
		EngineHost.Run(1.1f);
		// After 1.1 seconds the black screen is fully opaque and the current scene is already
		// toscreen 2.
		Assert.Equal(1f, black.color.a);
		Assert.Equal(2, GameManager.GetInstance().GetCurScene());

		EngineHost.Run(3f);
		Assert.NotNull(EngineHost.Find("Canvas_scene/PanelRoot/scene2(Clone)"));
		Assert.NotNull(EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)"));
		// Once the revival talk is showing, its stored id is reset to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("deadToLiveTalkId", 0));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheEndingMarksTheGamePassedAndItsButtonGoesHome()
	{
		Program.Start();
		GameManager.GetInstance().loadLevel(4);
		EngineHost.Run(0.5f);

		GameObject ending = EngineHost.Place("Canvas_ui/Root/gameOver", typeof(gameOver));
		EngineHost.Tick();
		Assert.Equal(1, GameManager.GetInstance().GetIsPassOver());
		EngineHost.Click(ending.transform.Find("passBtn").gameObject);
		EngineHost.Tick();

		Assert.Equal(122, GameManager.cur_level);
		Assert.NotNull(EngineHost.Find("homePanel"));
		Assert.Null(EngineHost.Find("gameSceneManager"));
	}

	[Fact]
	public void TheGameOverTipCountsTheDeathsAndOffersTheWayHome()
	{
		Program.Start();
		// Each deadTimeAdd is placed and ticked on its own, so the deaths are counted once per
		// object.
		for (int i = 0; i < 2; i++)
		{
			EngineHost.Place("death" + i, typeof(deadTimeAdd));
			EngineHost.Tick();
		}

		GameObject tip = EngineHost.Place("Canvas_ui/Root/overTip", typeof(showTip_over));
		Assert.Equal("1002", tip.transform.Find("Text").GetComponent<Text>().text);
		EngineHost.Run(4.1f);
		// The way home appears within 4.1 seconds.
		Assert.True(tip.transform.Find("gotohome").gameObject.activeSelf);
	}
}
