using UnityEngine;
using Xunit;

public class Job09SlotRowTests : GameTest
{
	const string Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root";

	[Fact]
	public void ASlotRowGivesAnItemBackAndOpensOnTheAnswer()
	{
		Program.PlaceScene("game");
		putItem_op_canGet row = PlaceScript<putItem_op_canGet>("Canvas_scene/PanelRoot/s1_guizi1", p =>
		{
			p.useItems = "key,gem";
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
		Assert.Null(EngineHost.Find(Bar + "/gem"));
		EngineHost.Click(row.transform.Find("btn/1").gameObject);
		EngineHost.Run(1.5f);
		Assert.NotNull(EngineHost.Find(Bar + "/gem"));
		Assert.Equal("null,null", SQLManager.GetInstance().GetPutItemState_canGet("row", 4, 1));

		Put(row, "key", 1);
		Assert.False(open.activeSelf);
		Put(row, "gem", 2);
		Assert.True(open.activeSelf);
		Assert.Equal("key,gem", SQLManager.GetInstance().GetPutItemState_canGet("row", 4, 1));
		Assert.Empty(EngineHost.Exceptions);
	}

	static void Put(putItem_op_canGet row, string item, int place)
	{
		Assert.True(EngineHost.Click(EngineHost.Find(Bar + "/" + item)));
		EngineHost.Click(row.transform.Find("btn/" + place).gameObject);
		EngineHost.Run(0.5f);
	}
}
