/*
 * Drives the level panel, reached from home once level 0 is passed. A level button saves the level
 * and loads its scene, and a number past the last level ends the game. A clear button wipes a
 * passed level's data for twenty gold, or opens the shop when gold is short.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
	// Home, then start after the first time: the level panel opens.
	static GameObject OpenLevelPanel()
	{
		// Marking level 0 as passed makes start open the level panel rather than load level one.
		GameManager.SetPassLevel(0);
		Program.Start();
		EngineHost.Run(1.5f);
		EngineHost.Click(EngineHost.Find("homePanel/start_btn"));
		GameObject panel = EngineHost.Find("homePanel/LevelPanel(Clone)");
		EngineHost.Tick();
		return panel;
	}

	[Fact]
	public void ALevelButtonSavesTheLevelAndLoadsItsScene()
	{
		OpenLevelPanel();

		EngineHost.Click(EngineHost.Find("homePanel/LevelPanel(Clone)/root/3"));
		EngineHost.Run(0.2f);
		Assert.Equal(3, PlayerPrefs.GetInt("curLevel"));
		Assert.Equal("loading", SceneManager.GetActiveScene().name);
		Assert.NotNull(EngineHost.Find("Canvas_scene/PanelRoot/scene11(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ALevelPastTheLastSetsTheGameOver()
	{
		OpenLevelPanel();

		EngineHost.Click(EngineHost.Find("homePanel/LevelPanel(Clone)/root/7"));
		EngineHost.Run(0.2f);
		Assert.Equal(1, GameManager.GetInstance().GetIsPassOver());
		Assert.NotNull(EngineHost.Find("OfficePanel"));
	}

	[Fact]
	public void ClearingALevelCostsTwentyGoldAndWipesItsData()
	{
		// Of 25 gold, the 20-gold clear leaves 5. Level 4's saved scene and its save-store item
		// state both go, and its clear button is hidden.
		PlayerPrefs.SetInt("goldCount", 25);
		GameManager.SetPassLevel(4);
		PlayerPrefs.SetInt("curScene_4", 3);
		SQLManager.GetInstance().ChangeGetItemState("key", 4, true);
		OpenLevelPanel();
		GameObject clear = EngineHost.Find("homePanel/LevelPanel(Clone)/root/ClearData/4");

		EngineHost.Click(clear);
		Assert.Equal(5, GameManager.GetInstance().getGoldCount());
		Assert.False(PlayerPrefs.HasKey("curScene_4"));
		Assert.False(SQLManager.GetInstance().GetGetItemState("key", 4));
		Assert.False(clear.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void WithTooLittleGoldClearingOpensTheShopAndKeepsTheLevel()
	{
		// 19 gold is one short of the price, so the shop opens and the level's data stays.
		PlayerPrefs.SetInt("goldCount", 19);
		GameManager.SetPassLevel(4);
		PlayerPrefs.SetInt("curScene_4", 3);
		OpenLevelPanel();

		EngineHost.Click(EngineHost.Find("homePanel/LevelPanel(Clone)/root/ClearData/4"));
		Assert.NotNull(EngineHost.Find("homePanel/LevelPanel(Clone)/shopPanel(Clone)"));
		Assert.Equal(19, GameManager.GetInstance().getGoldCount());
		Assert.Equal(3, PlayerPrefs.GetInt("curScene_4"));
	}
}
