using UnityEngine;
using Xunit;

public class Job06PickUpTests : GameTest
{
	const string Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root";

	static GetItem_op PlacePickUp()
	{
		return PlaceScript<GetItem_op>("Canvas_scene/PanelRoot/s1_guizi1", p => p.GetItemName = new[] { "key" });
	}

	[Fact]
	public void APickedItemIsHiddenInTheBarAndStillPickedAfterARestart()
	{
		Program.PlaceScene("game");
		GetItem_op pickUp = PlacePickUp();
		EngineHost.Tick();
		EngineHost.Click(pickUp.transform.Find("item1").gameObject);
		EngineHost.Run(1.5f);

		Assert.False(pickUp.transform.Find("item1").gameObject.activeSelf);
		Assert.Equal("key", EngineHost.Find(Bar).transform.GetChild(0).name);
		Assert.Equal(new[] { "key" }, gameSceneManager.instance.itemList);

		Restart();
		Program.PlaceScene("game");
		pickUp = PlacePickUp();
		EngineHost.Tick();

		Assert.False(pickUp.transform.Find("item1").gameObject.activeSelf);
		Assert.Equal("key", EngineHost.Find(Bar).transform.GetChild(0).name);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RebuildingTheBarLeavesOneSlotPerItem()
	{
		Program.PlaceScene("game");
		EngineHost.Tick();
		gameSceneManager.instance.getItem("key");
		gameSceneManager.instance.getItem("rope");
		gameSceneManager.instance.composeItem("key", "rope", "hook");
		EngineHost.Tick();

		Transform bar = EngineHost.Find(Bar).transform;
		Assert.Equal(1, bar.childCount);
		Assert.Equal("hook", bar.GetChild(0).name);
	}
}
