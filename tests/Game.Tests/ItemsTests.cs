// Combining two items by recipe in the item close-up gives the new item; an empty bar slot
// selects nothing.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemsTests : GameTest
{
	[Fact]
	public void CombiningTwoItemsByRecipeGivesTheNewItemAndKeepsThePanelsNeighbour()
	{
		// Level 1 is set so that the scene holds this level's items and recipe.
		GameManager.cur_level = 1;
		Program.PlaceScene("game");
		// Six bar slots are placed before the tick that builds the bar.
		for (int i = 0; i < 6; i++) EngineHost.Place("Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root/item" + i);
		EngineHost.Tick();
		// Selecting 物品1 lets the look button open its close-up, whose description is checked
		// below.
		gameSceneManager.instance.onSelectItem(new GameObject("物品1"));
		EngineHost.Place("Canvas_ui/Root/main_mask");
		EngineHost.Click(EngineHost.Find("Canvas_ui/Root/uiPanel/look"));
		EngineHost.Tick();
		var zhi = EngineHost.Find("Canvas_scene/PanelRoot/Event_zhi(Clone)").GetComponent<common_show_zhi>();
		Assert.Equal("描述1", zhi.Description.text);
		// A neighbouring panel is placed so the test can check that combining leaves it in place.
		EngineHost.Place("Canvas_scene/PanelRoot/s1_guizi1");

		// The combine slot's sprite names the second item; clicking Combine then merges 物品1 and
		// 物品2 into 物品3.
		zhi.CombineItem.GetComponent<Image>().sprite = Resources.Load<Sprite>("item1/物品2");
		zhi.Click(new GameObject("Combine"));
		EngineHost.Run(1f);

		// The new item is in the scene's list and counted once in the save. Its talk shows, and
		// the close-up is gone while the neighbour stays.
		Assert.Contains("物品3", gameSceneManager.instance.itemList);
		Assert.Equal(1, SQLManager.GetInstance().GetItemCount("物品3"));
		Assert.Equal("对话3", EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)").GetComponent<readMessagePanel>().talkText.text);
		Assert.NotNull(EngineHost.Find("Canvas_scene/PanelRoot/s1_guizi1"));
		Assert.Null(EngineHost.Find("Canvas_scene/PanelRoot/Event_zhi(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AnEmptyBarSlotSelectsNothing()
	{
		Program.PlaceScene("game");
		EngineHost.Tick();
		// Key and rope are added and then key is used, so the bar changes before rope is clicked.
		gameSceneManager.instance.getItem(null, "key");
		gameSceneManager.instance.getItem(null, "rope");
		gameSceneManager.instance.useItem("key");
		Transform bar = EngineHost.Find("Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root").transform;
		Assert.True(EngineHost.Click(bar.Find("rope").gameObject));
		Assert.Equal("item", bar.GetChild(1).name);

		// A click on an empty slot, which selectItem knows by the name "item" that deleImage gives it.
		uiManager.instance.selectItem(bar.GetChild(1));

		// Clicking the empty slot leaves nothing selected and hides the look button.
		Assert.Null(gameSceneManager.instance.GetSelectOBJ());
		Assert.False(EngineHost.Find("Canvas_ui/Root/uiPanel/look").activeSelf);
	}
}
