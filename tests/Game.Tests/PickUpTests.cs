/*
 * Tests GetItem_op close-ups. A picked item is hidden and put in the bar, and it stays picked
 * after a restart. Missing or auto-picked items still let the remaining items complete the
 * close-up. An auto pick is given only once across re-enables and restarts, and combining items
 * rebuilds the bar with one slot per item. Bar is the path of the bar's slot parent.
 */
using UnityEngine;
using Xunit;

public class PickUpTests : GameTest
{
	const string Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root";

	static GetItem_op PlacePickUp()
	{
		// The placeholder holds one item name, key, and its item1 child is clicked to pick it.
		return PlaceScript<GetItem_op>("Canvas_scene/PanelRoot/s1_guizi1", p => p.GetItemName = new[] { "key" });
	}

	[Fact]
	public void APickedItemIsHiddenInTheBarAndStillPickedAfterARestart()
	{
		Program.PlaceScene("game");
		GetItem_op pickUp = PlacePickUp();
		EngineHost.Tick();
		EngineHost.Click(pickUp.transform.Find("item1").gameObject);
		// A 1.5-second run lets the pick finish before the checks.
		EngineHost.Run(1.5f);

		Assert.False(pickUp.transform.Find("item1").gameObject.activeSelf);
		Assert.Equal("key", EngineHost.Find(Bar).transform.GetChild(0).name);
		Assert.Equal(new[] { "key" }, gameSceneManager.instance.itemList);

		// After the restart, the new SQLManager reads the save, so item1 starts hidden and key is
		// back in the bar.
		Restart();
		Program.PlaceScene("game");
		pickUp = PlacePickUp();
		EngineHost.Tick();

		Assert.False(pickUp.transform.Find("item1").gameObject.activeSelf);
		Assert.Equal("key", EngineHost.Find(Bar).transform.GetChild(0).name);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AMissingOrAnAutoPickedItemLeavesTheOthersToCompleteTheCloseUp()
	{
		Program.PlaceScene("game");
		// A close-up that holds item1 alone: a real object, which grows no missing item2.
		GameObject closeUp = new GameObject("s1_pick");
		closeUp.transform.SetParent(EngineHost.Find("Canvas_scene/PanelRoot").transform, false);
		new GameObject("item1").transform.SetParent(closeUp.transform, false);
		GameObject open = new GameObject("open");
		open.transform.SetParent(closeUp.transform, false);
		open.SetActive(false);
		closeUp.SetActive(false);
		GetItem_op missing = closeUp.AddComponent<GetItem_op>();
		missing.GetItemName = new[] { "key", "gem" };
		missing.完成后要打开的物体列表 = new[] { open };
		closeUp.SetActive(true);
		// A close-up whose first item is picked on its own.
		GetItem_op auto = PlaceScript<GetItem_op>("Canvas_scene/PanelRoot/s1_guizi1", p =>
		{
			p.GetItemName = new[] { "rope", "stone" };
			p.AotoGetItems = new[] { true, false };
			p.transform.Find("open").gameObject.SetActive(false);
			p.完成后要打开的物体列表 = new[] { p.transform.Find("open").gameObject };
		});
		EngineHost.Tick();
		// The auto pick alone does not open the close-up.
		Assert.False(auto.transform.Find("open").gameObject.activeSelf);

		EngineHost.Click(closeUp.transform.Find("item1").gameObject);
		EngineHost.Click(auto.transform.Find("item2").gameObject);
		EngineHost.Run(1.5f);

		Assert.True(open.activeSelf);
		Assert.True(auto.transform.Find("open").gameObject.activeSelf);
		// Both close-ups have opened, and the list holds the clicked items and the auto-picked
		// rope.
		Assert.Equal(new[] { "key", "rope", "stone" }, gameSceneManager.instance.itemList);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AnAutoPickedItemIsGivenOnceOnlyAcrossEnablesAndRestarts()
	{
		// The second run follows a restart, so the once-only rule is checked against the save file
		// as well.
		for (int run = 0; run < 2; run++)
		{
			if (run == 1) Restart();
			Program.PlaceScene("game");
			GetItem_op_s11_youqi pickUp = PlaceScript<GetItem_op_s11_youqi>("Canvas_scene/PanelRoot/s1_guizi1", p =>
			{
				p.GetItemName = new[] { "paint" };
				p.AotoGetItems = new[] { true };
			});
			EngineHost.Run(1.5f);
			// Deactivating and reactivating the object re-enables the script without giving paint
			// a second time.
			pickUp.gameObject.SetActive(false);
			pickUp.gameObject.SetActive(true);
			EngineHost.Run(1.5f);

			Assert.Equal(1, SQLManager.GetInstance().GetItemCount("paint"));
		}
	}

	[Fact]
	public void RebuildingTheBarLeavesOneSlotPerItem()
	{
		Program.PlaceScene("game");
		EngineHost.Tick();
		gameSceneManager.instance.getItem("key");
		gameSceneManager.instance.getItem("rope");
		// Composing key and rope into hook, followed by a tick, leaves one slot named hook.
		gameSceneManager.instance.composeItem("key", "rope", "hook");
		EngineHost.Tick();

		Transform bar = EngineHost.Find(Bar).transform;
		Assert.Equal(1, bar.childCount);
		Assert.Equal("hook", bar.GetChild(0).name);
	}
}
