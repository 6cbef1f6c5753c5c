using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherPuzzleTests : GameTest
{
	// The tea-pouring table: with the teapot selected in the item bar, each cup's button (whose
	// onClick calls Click with the cup's index) pours once a second; 1, 2, 1 and 3 pours open it.
	[Fact]
	public void PouringTheRightCountsIntoEachCupOpens()
	{
		SQLManager.GetInstance().AddItem("s1_chahu", 1, 1);
		Program.PlaceScene("game");
		GameObject slot = EngineHost.Place("Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root/1");
		DaoshuiChaTuo table = EngineHost.Place("Canvas_scene/PanelRoot/chaTuo", typeof(DaoshuiChaTuo)).GetComponent<DaoshuiChaTuo>();
		table.bs = new int[4];
		table.anis = new GameObject[4];
		GameObject[] cups = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			int index = i;
			table.anis[i] = table.transform.Find("ani" + i).gameObject;
			cups[i] = table.transform.Find("cup" + i).gameObject;
			cups[i].GetComponent<Button>().onClick.AddListener(() => table.Click(index));
		}
		GameObject door = table.transform.Find("door").gameObject;
		door.SetActive(false);
		table.完成后要打开的物体列表 = new[] { door };
		EngineHost.Tick();

		EngineHost.Click(slot);
		foreach (int cup in new[] { 0, 1, 1, 2, 3, 3 })
		{
			EngineHost.Click(cups[cup]);
			EngineHost.Run(1f);
		}
		Assert.False(door.activeSelf);
		EngineHost.Click(cups[3]);

		Assert.True(door.activeSelf);
	}
}
