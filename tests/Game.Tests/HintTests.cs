/*
 * Tests the hint panel that the help button opens. It covers paying one credit for a page that is
 * then remembered, the store opening when credits or gold run short, the gold price of a level's
 * first hint, and page counts, including where the panel opens once every page is finished.
 * EnterLevel places the game scene for a level set beforehand; OpenHints clicks help and returns
 * the panel, or null when none opened.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HintTests : GameTest
{
	// The level's game scene, as the host places it.
	static void EnterLevel(int level)
	{
		// The level is set before the scene is placed and ticked.
		GameManager.cur_level = level;
		Program.PlaceScene("game");
		EngineHost.Tick();
	}

	// The help button loads the hint panel.
	static GameObject OpenHints()
	{
		EngineHost.Click(EngineHost.Find("Canvas_ui/Root/uiPanel/Button_help"));
		return EngineHost.Find("Canvas_ui/Root/helpPanel(Clone)");
	}

	[Fact]
	public void APageCostsACreditIsRememberedAndShowsItsImageAndText()
	{
		EnterLevel(1);
		GameObject panel = OpenHints();

		Assert.Equal(1, GameManager.GetInstance().getTipsCount());
		// The counter reads page 1 of level 1's 90 pages.
		Assert.Equal("1/90", panel.transform.Find("jdRoot").GetChild(0).GetComponent<Text>().text);
		Assert.Equal("1", panel.transform.Find("item1").GetComponent<Image>().sprite.name);
		Assert.Equal("提示1", panel.transform.Find("root/infoText").GetComponent<Text>().text);
		Assert.Empty(EngineHost.Exceptions);

		EngineHost.Click(panel.transform.Find("return_btn").gameObject);
		// Reopening the panel charges nothing more, because the page is remembered.
		OpenHints();
		Assert.Equal(1, GameManager.GetInstance().getTipsCount());
	}

	[Fact]
	public void WithoutACreditTheStoreOpensInsteadOfThePage()
	{
		// Zero credits means the help button cannot pay for a page.
		PlayerPrefs.SetInt("TipsCount", 0);
		EnterLevel(1);

		GameObject panel = OpenHints();

		Assert.True(panel == null);
		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/storePanel(Clone)"));
		// No Tips1_1 key is written, so the page is not recorded as bought.
		Assert.False(PlayerPrefs.HasKey("Tips1_1"));
	}

	[Fact]
	public void FiveGoldBuysALevelsFirstHint()
	{
		// Seven gold minus the five-gold price leaves 2, and level 2's first hint is marked as
		// held.
		PlayerPrefs.SetInt("goldCount", 7);
		EnterLevel(2);

		GameManager.GetInstance().reqHelp12();

		Assert.Equal(2, GameManager.GetInstance().getGoldCount());
		Assert.True(GameManager.GetInstance().GetLevelTips(2, 1));
		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/helpPanel(Clone)"));
	}

	[Fact]
	public void WithTooLittleGoldTheStoreOpensAndNothingIsSpent()
	{
		// Four gold is below the five-gold price, so the count is left as it was.
		PlayerPrefs.SetInt("goldCount", 4);
		EnterLevel(2);

		GameManager.GetInstance().reqHelp12();

		Assert.Equal(4, GameManager.GetInstance().getGoldCount());
		Assert.Null(EngineHost.Find("Canvas_ui/Root/helpPanel(Clone)"));
		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/storePanel(Clone)"));
	}

	[Fact]
	public void ALevelWithOnePageShowsNoNextButton()
	{
		// Level 3 is not in setHelpMaxPage's list: its page count is the one the game holds.
		GameManager.GetInstance().HelpMaxPage = 1;
		EnterLevel(3);
		GameObject panel = OpenHints();

		// With a single page, the counter reads "1/1" and the next button is hidden.
		Assert.Equal("1/1", panel.transform.Find("jdRoot").GetChild(0).GetComponent<Text>().text);
		Assert.False(panel.transform.Find("next_btn").gameObject.activeSelf);
	}

	[Fact]
	public void WithEveryPageFinishedThePanelOpensOnPageOneOfItsOwnLevel()
	{
		// This marks level 2's pages 1 to 4 and all 90 of level 1's pages as finished.
		for (int page = 1; page <= 4; page++) PlayerPrefs.SetInt("PageOpOver2_" + page, 1);
		for (int page = 1; page <= 90; page++) PlayerPrefs.SetInt("PageOpOver1_" + page, 1);
		Program.Start();
		GameManager.GetInstance().loadLevel(2);
		EngineHost.Run(0.2f);
		GameObject panel = OpenHints();
		// Level 2 opens on page 5, the first page not finished.
		Assert.Equal("5/108", panel.transform.Find("jdRoot").GetChild(0).GetComponent<Text>().text);
		EngineHost.Click(panel.transform.Find("return_btn").gameObject);

		GameManager.GetInstance().loadLevel(1);
		EngineHost.Run(0.2f);
		panel = OpenHints();
		// Level 1, with every page finished, opens on its own page 1. Page 5 from level 2 is not
		// carried over, so no Tips5_1 key is written.
		Assert.Equal("1/90", panel.transform.Find("jdRoot").GetChild(0).GetComponent<Text>().text);
		Assert.False(PlayerPrefs.HasKey("Tips5_1"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
