using UnityEngine;
using Xunit;

public class Job13TogglePuzzleTests : GameTest
{
	[Fact]
	public void LightingEveryLampOpens()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		g1_ puzzle = EngineHost.Place("lamps", typeof(g1_)).GetComponent<g1_>();
		for (int lamp = 1; lamp <= 5; lamp++) puzzle.transform.Find("root/" + lamp).gameObject.SetActive(false);
		GameObject door = puzzle.transform.Find("door").gameObject;
		door.SetActive(false);
		puzzle.完成后要打开的物体列表 = new[] { door };
		EngineHost.Tick();

		foreach (string button in new[] { "btn5", "btn4", "btn2" }) EngineHost.Click(puzzle.transform.Find(button).gameObject);
		Assert.False(door.activeSelf);
		EngineHost.Click(puzzle.transform.Find("btn1").gameObject);

		Assert.True(door.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}
}
