/*
 * Starts the program and works the home panel. Each listed button opens its panel, the remove-ads
 * button opens the UI store, and the social button opens a link. The start button loads level one
 * the first time and opens the level panel on later starts.
 */
using UnityEngine;
using Xunit;

public class HomeMenuTests : GameTest
{
	[Fact]
	public void EachHomeButtonOpensItsPanel()
	{
		Program.Start();
		EngineHost.Run(1.5f);

		string[][] buttons = {
			new[] { "voice_btn", "homePanel/voicePanel(Clone)" },
			new[] { "about_btn", "homePanel/aboutPanel(Clone)" },
			new[] { "Store_btn", "homePanel/shopPanel(Clone)" },
			new[] { "reData_btn", "homePanel/reData(Clone)" },
			new[] { "sport_btn", "homePanel/DSPanel(Clone)" },
			new[] { "share_btn", "homePanel/sharePanel(Clone)" },
			new[] { "removeAd_btn", "Canvas_ui/Root/storePanel(Clone)" },
		};
		foreach (string[] button in buttons)
		{
			// A button sits either under homePanel/root or directly under homePanel.
			GameObject go = EngineHost.Find("homePanel/root/" + button[0]) ?? EngineHost.Find("homePanel/" + button[0]);
			EngineHost.Click(go);
			Assert.True(EngineHost.Find(button[1]) != null, button[0] + " opens " + button[1]);
		}
		EngineHost.Click(EngineHost.Find("homePanel/root/feaceBook_btn"));
		// LastOpenedURL holds the link that the last opened-URL call received.
		Assert.Equal("https://www.facebook.com/examplegamestudio/", Application.LastOpenedURL);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheFirstStartLoadsLevelOneAndLaterStartsOpenTheLevelPanel()
	{
		Program.Start();
		EngineHost.Run(1.5f);

		EngineHost.Click(EngineHost.Find("homePanel/start_btn"));
		EngineHost.Run(0.5f);
		// The first start marks level 0 as passed, and this is what makes the next start open the
		// level panel.
		Assert.True(GameManager.GetPassLevel(0));
		Assert.Equal(1, GameManager.cur_level);
		Assert.NotNull(EngineHost.Find("gameSceneManager"));

		GameManager.GetInstance().goHome();
		EngineHost.Run(1.5f);
		EngineHost.Click(EngineHost.Find("homePanel/start_btn"));
		Assert.NotNull(EngineHost.Find("homePanel/LevelPanel(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
