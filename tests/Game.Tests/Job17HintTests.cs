using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job17HintTests : GameTest
{
	// The level's game scene, as the host places it.
	static void EnterLevel(int level)
	{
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
		Assert.Equal("1/90", panel.transform.Find("jdRoot").GetChild(0).GetComponent<Text>().text);
		Assert.Equal("1", panel.transform.Find("item1").GetComponent<Image>().sprite.name);
		Assert.Equal("提示1", panel.transform.Find("root/infoText").GetComponent<Text>().text);
		Assert.Empty(EngineHost.Exceptions);

		EngineHost.Click(panel.transform.Find("return_btn").gameObject);
		OpenHints();
		Assert.Equal(1, GameManager.GetInstance().getTipsCount());
	}

	[Fact]
	public void WithoutACreditTheStoreOpensInsteadOfThePage()
	{
		PlayerPrefs.SetInt("TipsCount", 0);
		EnterLevel(1);

		GameObject panel = OpenHints();

		Assert.True(panel == null);
		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/storePanel(Clone)"));
		Assert.False(PlayerPrefs.HasKey("Tips1_1"));
	}

	[Fact]
	public void FiveGoldBuysALevelsFirstHint()
	{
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
		PlayerPrefs.SetInt("goldCount", 4);
		EnterLevel(2);

		GameManager.GetInstance().reqHelp12();

		Assert.Equal(4, GameManager.GetInstance().getGoldCount());
		Assert.Null(EngineHost.Find("Canvas_ui/Root/helpPanel(Clone)"));
		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/storePanel(Clone)"));
	}
}
