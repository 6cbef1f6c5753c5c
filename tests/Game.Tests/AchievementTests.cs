/*
 * Checks the achievement scripts against PlayerPrefs keys named "cj" plus the id. A ChengjiuGet
 * stores its achievement, moves a banner and only then switches on its follow-on objects; one
 * already earned just switches them on. The showcase panel opened from the office scene and the
 * game scene's CJPanel are checked for which entries show as earned, and WRText for setting entry
 * 6 once entries 2 to 5 are set. Prefab contents the scripts expect are placed by hand before the
 * scripts are switched on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : GameTest
{
	public AchievementTests()
	{
		new GameObject("otherInfo").AddComponent<otherInfo>();
	}

	// A scene's achievement object, switched on when its event happens.
	static ChengjiuGet Achievement(int id, GameObject afterwards)
	{
		GameObject go = EngineHost.Place("Canvas_scene/PanelRoot/chengjiu");
		// Kept inactive while chengjiuId and the follow-on list are set, so the script's start-up
		// code already sees them when the object is switched on.
		go.SetActive(false);
		ChengjiuGet get = go.AddComponent<ChengjiuGet>();
		get.chengjiuId = id;
		get.完成后要打开的物体列表 = new[] { afterwards };
		go.SetActive(true);
		return get;
	}

	[Fact]
	public void AnAchievementIsEarnedOnceWithABannerThatThenGoesOn()
	{
		GameObject afterwards = EngineHost.Place("Canvas_scene/PanelRoot/next");
		afterwards.SetActive(false);
		ChengjiuGet get = Achievement(3, afterwards);

		// After 0.6 s the key cj3 holds 1, the banner top sits at y 275 and the follow-on object
		// is still off. Five seconds later the top is at 400 and the follow-on object is on.
		EngineHost.Run(0.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("cj3"));
		Assert.Equal("文本599  文本603", get.info.text);
		Assert.Equal(275f, get.top.localPosition.y, 3);
		Assert.False(afterwards.activeSelf);

		EngineHost.Run(5f);
		Assert.Equal(400f, get.top.localPosition.y, 3);
		Assert.True(afterwards.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AnAchievementAlreadyEarnedGoesOnWithoutABanner()
	{
		// A stored 2 must stay 2. The follow-on object opens within 0.6 s and the banner top never
		// leaves y 0.
		PlayerPrefs.SetInt("cj3", 2);
		GameObject afterwards = EngineHost.Place("Canvas_scene/PanelRoot/next");
		afterwards.SetActive(false);
		ChengjiuGet get = Achievement(3, afterwards);

		EngineHost.Run(0.6f);
		Assert.Equal(2, PlayerPrefs.GetInt("cj3"));
		Assert.True(afterwards.activeSelf);
		Assert.Equal(0f, get.top.localPosition.y);
	}

	[Fact]
	public void TheShowcaseMarksNewAchievementsSeenAndShowsAnEarnedOnesDetail()
	{
		// cj0 starts at 1 and is expected to read 2 once the showcase has been shown.
		PlayerPrefs.SetInt("cj0", 1);
		Program.PlaceScene("office");
		EngineHost.Tick();
		EngineHost.Click(EngineHost.Find("OfficePanel/chengjiu_btn"));
		GameObject panel = EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)");
		// What the prefab holds: an entry per achievement (earned mark, name, locked hint), each
		// with its detail text id.
		panel.SetActive(false);
		for (int i = 0; i < 2; i++)
		{
			Transform entry = panel.transform.Find("root/" + i);
			entry.Find("yes");
			entry.Find("name");
			entry.Find("lock");
			// Entry 0 gets detail id 604 and entry 1 gets 605, which is why clicking entry 0
			// should show "文本604".
			entry.gameObject.AddComponent<showCJItemInfo>().detailID = 604 + i;
		}
		panel.SetActive(true);
		EngineHost.Run(0.6f);

		Assert.Equal(2, PlayerPrefs.GetInt("cj0"));
		Assert.True(EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)/root/0/yes").activeSelf);
		Assert.Equal(1f, EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)/root/0/name").GetComponent<CanvasGroup>().alpha);
		Assert.False(EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)/root/1/yes").activeSelf);

		EngineHost.Click(EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)/root/0/click"));
		Assert.Equal("文本604", EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)/detail/Text").GetComponent<Text>().text);
		Assert.True(EngineHost.Find("Canvas_ui/Root/ChengJiuShowPanel(Clone)/detail").activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheGameScenesAchievementListMarksTheEarnedOnes()
	{
		GameManager.cur_level = 1;
		Program.PlaceScene("game");
		EngineHost.Tick();
		WRText.instance.SetInfo(0);
		// What the prefab holds: an entry per achievement, its two icons off.
		Transform entries = Resources.Load<GameObject>("Prefabs/public/CJPanel").transform.Find("root/Scroll View/Viewport/Content");
		foreach (string icon in new[] { "0/icon/1", "0/icon/2", "1/icon/1", "1/icon/2" })
			entries.Find(icon).gameObject.SetActive(false);

		EngineHost.Click(EngineHost.Find("Canvas_ui/Root/uiPanel/mask/root2/chenjiu"));

		string content = "Canvas_ui/Root/uiPanel/CJPanel(Clone)/root/Scroll View/Viewport/Content/";
		Assert.True(EngineHost.Find(content + "0/icon/1").activeSelf);
		Assert.False(EngineHost.Find(content + "0/icon/2").activeSelf);
		Assert.True(EngineHost.Find(content + "1/icon/2").activeSelf);
		Assert.Equal("文本29", EngineHost.Find(content + "1/miaoshu").GetComponent<Text>().text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void UnlockingTheLastOfEntries2To5SetsEntry6()
	{
		// Tick runs the new WRText's start-up code before any flag is set.
		WRText flags = new GameObject("WRText").AddComponent<WRText>();
		EngineHost.Tick();

		foreach (int index in new[] { 2, 3, 4, 5 }) flags.SetInfo(index);
		Assert.True(flags.GetInfo(6));
	}
}
