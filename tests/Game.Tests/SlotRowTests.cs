/*
 * Tests for rows of slots where an item is put into a numbered place and can be taken back. Put
 * selects an item in the bar, clicks btn/<place> and runs 0.5 s for the move to finish. The row
 * opens only when the placed items match useItems place by place. Its state is saved under
 * saveCanGetPutOpIndex as one comma-separated entry per place. A second test checks three row
 * variants against an item whose name is only a prefix of an accepted one.
 */
using UnityEngine;
using Xunit;

public class SlotRowTests : GameTest
{
	const string Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root";

	[Fact]
	public void ASlotRowGivesAnItemBackAndOpensOnTheAnswer()
	{
		Program.PlaceScene("game");
		putItem_op_canGet row = PlaceScript<putItem_op_canGet>("Canvas_scene/PanelRoot/s1_guizi1", p =>
		{
			// Place 1 accepts key and place 2 accepts gem, in that order.
			p.useItems = "key,gem";
			// This is the key the saved state is read back under, with
			// GetPutItemState_canGet("row", 4, 1).
			p.saveCanGetPutOpIndex = "row";
			p.itemCount = 2;
			foreach (string place in new[] { "1/key", "1/gem", "2/key", "2/gem", "1", "2", "open" })
				p.transform.Find(place == "open" ? place : "itemRoot/" + place).gameObject.SetActive(false);
			p.完成后要打开的物体列表 = new[] { p.transform.Find("open").gameObject };
		});
		EngineHost.Tick();
		gameSceneManager.instance.getItem(null, "key");
		gameSceneManager.instance.getItem(null, "gem");
		GameObject open = row.transform.Find("open").gameObject;

		Put(row, "gem", 1);
		// A put item leaves the bar.
		Assert.Null(EngineHost.Find(Bar + "/gem"));
		// Clicking place 1 again gives gem back; after 1.5 s it is in the bar again, and both
		// places save as "null".
		EngineHost.Click(row.transform.Find("btn/1").gameObject);
		EngineHost.Run(1.5f);
		Assert.NotNull(EngineHost.Find(Bar + "/gem"));
		Assert.Equal("null,null", SQLManager.GetInstance().GetPutItemState_canGet("row", 4, 1));

		Put(row, "key", 1);
		Assert.False(open.activeSelf);
		// Key in 1 and gem in 2 match useItems, so the row opens and saves "key,gem".
		Put(row, "gem", 2);
		Assert.True(open.activeSelf);
		Assert.Equal("key,gem", SQLManager.GetInstance().GetPutItemState_canGet("row", 4, 1));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AnItemWhoseNameIsOnlyPartOfAnAcceptedOneIsRefused()
	{
		Program.PlaceScene("game");
		// Each variant accepts "keys,gem", while the player holds only "key", whose name is a
		// prefix of "keys".
		Component[] rows =
		{
			PlaceScript<putItem_op_canGet2>("Canvas_scene/PanelRoot/s1_guizi1", p => { p.useItems = "keys,gem"; Slots(p); }),
			PlaceScript<putItem_op_canGet_muzhuzi>("Canvas_scene/PanelRoot/s1_guizi2", p =>
			{
				p.useItems = "keys,gem";
				Slots(p);
				p.showItems = new[] { p.transform.Find("show/1").gameObject, p.transform.Find("show/2").gameObject };
			}),
			PlaceScript<putItem_op_canGet_s10OP>("Canvas_scene/PanelRoot/s1_guizi3", p =>
			{
				p.useItems = "keys,gem";
				p.itemRoots = Slots(p);
				p.click_btn = new[] { p.transform.Find("btn/1"), p.transform.Find("btn/2") };
			}),
		};
		EngineHost.Tick();
		gameSceneManager.instance.getItem(null, "key");

		foreach (Component row in rows)
		{
			Put(row, "key", 1);
			// A refused key leaves place 1 hidden and stays in the bar.
			Assert.False(row.transform.Find("itemRoot/1").gameObject.activeSelf);
		}
		Assert.NotNull(EngineHost.Find(Bar + "/key"));
		Assert.Empty(EngineHost.Exceptions);
	}

	// Two slots under itemRoot that hold the answer's items alone: real objects, which grow no other child.
	static Transform[] Slots(Component row)
	{
		Transform[] slots = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			slots[i] = new GameObject((i + 1).ToString()).transform;
			// Passing false keeps the new slot's local transform as created.
			slots[i].SetParent(row.transform.Find("itemRoot"), false);
			foreach (string item in new[] { "keys", "gem" })
			{
				GameObject go = new GameObject(item);
				go.transform.SetParent(slots[i], false);
				go.SetActive(false);
			}
			// Slots start hidden, so a refused put leaves them off.
			slots[i].gameObject.SetActive(false);
		}
		return slots;
	}

	static void Put(Component row, string item, int place)
	{
		Assert.True(EngineHost.Click(EngineHost.Find(Bar + "/" + item)));
		EngineHost.Click(row.transform.Find("btn/" + place).gameObject);
		// Half a second lets each put or give-back finish before the next step.
		EngineHost.Run(0.5f);
	}
}
