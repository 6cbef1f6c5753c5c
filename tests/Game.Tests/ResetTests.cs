/*
 * Tests for wiping saved progress. OpenResetPanel starts the program, clicks home's reData_btn and
 * returns the cloned confirmation panel. SaveSomeProgress then writes prefs, an event flag and an
 * inventory item. Clicking yes must clear them all, while quxiao must leave them. The panel must
 * be destroyed either way. A separate test drives ClearLevelData through a MiniGameController node
 * and checks that only level 2's data goes.
 */
using UnityEngine;
using Xunit;

public class ResetTests : GameTest
{
	// Home's reset button opens the confirmation panel.
	static GameObject OpenResetPanel()
	{
		Program.Start();
		// Gives the home panel 1.5 s of frames before its reset button is clicked.
		EngineHost.Run(1.5f);
		EngineHost.Click(EngineHost.Find("homePanel/root/reData_btn"));
		return EngineHost.Find("homePanel/reData(Clone)");
	}

	static void SaveSomeProgress()
	{
		PlayerPrefs.SetInt("goldCount", 30);
		PlayerPrefs.SetInt("curLevel", 2);
		PlayerPrefs.SetInt("levelUnlock2", 1);
		PlayerPrefs.SetInt("new_showPage1", 3);
		PlayerPrefs.SetInt("PageOpOver1_2", 1);
		PlayerPrefs.SetInt("PageOpOver4_3", 1);
		// The assert below looks for s1_event among the PlayerPrefs keys, so this flag is expected
		// to be stored there.
		GameManager.GetInstance().setEventIsOk("s1_event");
		SQLManager.GetInstance().AddItem("key", 1, 1);
	}

	[Fact]
	public void YesWipesAllProgressAndGoesHome()
	{
		GameObject panel = OpenResetPanel();
		SaveSomeProgress();

		EngineHost.Click(panel.transform.Find("root/yes").gameObject);
		EngineHost.Run(0.5f);

		foreach (string key in new[] { "goldCount", "curLevel", "levelUnlock2", "new_showPage1", "PageOpOver1_2", "PageOpOver4_3", "s1_event" })
			Assert.False(PlayerPrefs.HasKey(key), key);
		Assert.Empty(SQLManager.GetInstance().GetInventory());
		// After the wipe, cur_level is expected back at 122.
		Assert.Equal(122, GameManager.cur_level);
		// Unity's overloaded == makes a destroyed object compare equal to null, so this checks the
		// panel was destroyed.
		Assert.True(panel == null);
		Assert.NotNull(EngineHost.Find("homePanel"));
	}

	[Fact]
	public void ClearingOneLevelWipesItsHintProgressBagAndNotesAndLeavesTheLevelBefore()
	{
		GameObject game = new GameObject("clearLevel");
		// Kept inactive while components are added, so that Nodes, Clear and level are set before
		// the components start on activation.
		game.SetActive(false);
		MiniGameController controller = game.AddComponent<MiniGameController>();
		controller.Nodes = new[] { new GameObject("clear") };
		ClearLevelData clear = game.AddComponent<ClearLevelData>();
		clear.Clear = true;
		clear.level = 2;
		game.SetActive(true);
		EngineHost.Tick();
		foreach (string key in new[] { "new_showPage2", "PageOpOver2_3", "new_showPage1", "PageOpOver1_3" })
			PlayerPrefs.SetInt(key, 1);
		SQLManager sql = SQLManager.GetInstance();
		// cur_level is switched between writes so that rope and the level 1 note belong to level
		// 1, while key and the level 2 note belong to level 2.
		GameManager.cur_level = 1;
		sql.AddItem("rope", 1, 1);
		sql.SetOtherInfo("chudian|1,2", "3");
		GameManager.cur_level = 2;
		sql.AddItem("key", 1, 1);
		sql.SetOtherInfo("chudian|2,2", "3");

		EngineHost.Click(controller.Nodes[0]);

		Assert.False(PlayerPrefs.HasKey("new_showPage2"));
		Assert.False(PlayerPrefs.HasKey("PageOpOver2_3"));
		Assert.True(PlayerPrefs.HasKey("new_showPage1"));
		Assert.True(PlayerPrefs.HasKey("PageOpOver1_3"));
		// Only level 1's rope is left, and the cleared level 2 note reads back as an empty string.
		Assert.Equal(new object[] { "rope" }, sql.GetInventory().ToArray());
		Assert.Equal("", sql.GetOtherInfo("chudian|2,2"));
		Assert.Equal("3", sql.GetOtherInfo("chudian|1,2"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void CancelKeepsTheProgress()
	{
		GameObject panel = OpenResetPanel();
		SaveSomeProgress();

		EngineHost.Click(panel.transform.Find("root/quxiao").gameObject);
		EngineHost.Run(0.5f);

		Assert.True(panel == null);
		Assert.Equal(30, PlayerPrefs.GetInt("goldCount"));
		Assert.Single(SQLManager.GetInstance().GetInventory());
	}
}
