/*
 * Tests for slots in a close-up that take items from the item bar, on the "game" scene with a slot
 * script placed on s1_guizi1. Most tests build the slot through PlaceSlot or PlaceScript and tick
 * one frame. They then hand items out with gameSceneManager.getItem and put each one through
 * Place: select it in the bar, then click the slot's click child. The asserts read the slot's open
 * object, the item count and put state that SQLManager keeps, and EngineHost.Exceptions.
 */
using UnityEngine;
using Xunit;

public class PlaceItemTests : GameTest
{
	/// <summary>
	/// Content root of the item bar; each item handed out is looked up as a child of it named after
	/// the item.
	/// </summary>
	const string Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root";

	// A slot close-up: an empty itemRoot child per item and a hidden object that it opens.
	static T PlaceSlot<T>(string[] items) where T : baseGuizi
	{
		// The callback hides every item child and the open object, so each can only be switched on
		// by the slot; open is then the sole entry of 完成后要打开的物体列表, which the tests check.
		return PlaceScript<T>("Canvas_scene/PanelRoot/s1_guizi1", p =>
		{
			foreach (string item in items) p.transform.Find("itemRoot/" + item).gameObject.SetActive(false);
			p.transform.Find("open").gameObject.SetActive(false);
			p.完成后要打开的物体列表 = new[] { p.transform.Find("open").gameObject };
		});
	}

	static void Place(Component slot, string item)
	{
		// Asserted so that an item missing from the bar fails here and not at a later, less
		// telling assert; the slot click's result is left unchecked.
		Assert.True(EngineHost.Click(EngineHost.Find(Bar + "/" + item)));
		EngineHost.Click(slot.transform.Find("click").gameObject);
	}

	[Fact]
	public void APlacedItemOpensItsSlotAndAWrongItemIsRefused()
	{
		Program.PlaceScene("game");
		putItem_op slot = PlaceSlot<putItem_op>(new[] { "key" });
		slot.useItems = new[] { "key" };
		// Hidden so the assert after the refused stone can see the slot switch it on.
		slot.noNothingToPutOBJ.SetActive(false);
		EngineHost.Tick();
		gameSceneManager.instance.getItem(null, "key");
		gameSceneManager.instance.getItem(null, "stone");

		// Stone is not in useItems, so the slot shows noNothingToPutOBJ and stays closed.
		Place(slot, "stone");
		Assert.True(slot.noNothingToPutOBJ.activeSelf);
		Assert.False(slot.transform.Find("open").gameObject.activeSelf);

		Place(slot, "key");
		Assert.True(slot.transform.Find("open").gameObject.activeSelf);
		// A count of 0 shows the placed key left the inventory, and the next line checks that its
		// put state was saved.
		Assert.Equal(0, SQLManager.GetInstance().GetItemCount("key"));
		Assert.True(SQLManager.GetInstance().GetPutItemState("key", 4, 1));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ASlotForSeveralItemsOpensOnlyWhenAllArePlaced()
	{
		Program.PlaceScene("game");
		PutItemopMore slot = PlaceSlot<PutItemopMore>(new[] { "key", "gem" });
		slot.useItems = new[] { "key", "gem" };
		EngineHost.Tick();
		gameSceneManager.instance.getItem(null, "key");
		gameSceneManager.instance.getItem(null, "gem");

		Place(slot, "key");
		// With one of the two useItems placed the slot stays closed.
		Assert.False(slot.transform.Find("open").gameObject.activeSelf);

		Place(slot, "gem");
		Assert.True(slot.transform.Find("open").gameObject.activeSelf);
	}

	[Fact]
	public void WithoutTheFlyAnimationTheObjectChosenByTheItemShowsAtOnce()
	{
		Program.PlaceScene("game");
		putItem_op_Event_s1_zz1_2 slot = PlaceScript<putItem_op_Event_s1_zz1_2>("Canvas_scene/PanelRoot/s1_guizi1", p =>
		{
			p.useItems = new[] { "g2_s10_300Can" };
			// Hidden so the assert after placing shows the slot switched it on itself.
			p.item1.SetActive(false);
			p.完成后要打开的物体列表 = new GameObject[1];
		});
		EngineHost.Tick();
		gameSceneManager.instance.getItem(null, "g2_s10_300Can");

		Place(slot, "g2_s10_300Can");

		Assert.True(slot.item1.activeSelf);
		Assert.Equal(0, SQLManager.GetInstance().GetItemCount("g2_s10_300Can"));
	}

	[Fact]
	public void AFittingSlotKeepsItsPlacedItemsWhenShownAgainAndTakesTheSelectedOne()
	{
		Program.PlaceScene("game");
		EngineHost.Tick();
		gameSceneManager.instance.getItem(null, "hat");
		gameSceneManager.instance.getItem(null, "shoe");
		// Hat is selected in the bar before the slot exists; the first slot click still takes it,
		// as the count of 0 shows.
		Assert.True(EngineHost.Click(EngineHost.Find(Bar + "/hat")));
		putItem_op_combItem slot = PlaceSlot<putItem_op_combItem>(new[] { "hat", "shoe" });
		// Unlike the other slots, this one takes its accepted items as one comma-separated string.
		slot.useItems = "hat,shoe";
		EngineHost.Tick();

		EngineHost.Click(slot.transform.Find("click").gameObject);
		Assert.Equal(0, SQLManager.GetInstance().GetItemCount("hat"));

		// Shoe is selected while the slot is hidden; when the slot is shown again, hat must still
		// be placed and the click must take shoe and open.
		slot.gameObject.SetActive(false);
		Assert.True(EngineHost.Click(EngineHost.Find(Bar + "/shoe")));
		slot.gameObject.SetActive(true);
		Assert.True(slot.transform.Find("itemRoot/hat").gameObject.activeSelf);
		EngineHost.Click(slot.transform.Find("click").gameObject);
		Assert.True(slot.transform.Find("open").gameObject.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}
}
