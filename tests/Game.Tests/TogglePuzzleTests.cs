/*
 * Tests two click puzzles that open a door through 完成后要打开的物体列表. The lamp puzzle starts with all
 * five lamps off, and the button order used leaves it closed until btn1. The picture cycles
 * through its gos images as it is clicked and opens only when the fourth image shows. Each test
 * checks that the door is still hidden one click before the last.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TogglePuzzleTests : GameTest
{
	[Fact]
	public void LightingEveryLampOpens()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		g1_ puzzle = EngineHost.Place("lamps", typeof(g1_)).GetComponent<g1_>();
		// All five lamps start off, so the door cannot already count as solved.
		for (int lamp = 1; lamp <= 5; lamp++) puzzle.transform.Find("root/" + lamp).gameObject.SetActive(false);
		GameObject door = puzzle.transform.Find("door").gameObject;
		door.SetActive(false);
		puzzle.完成后要打开的物体列表 = new[] { door };
		EngineHost.Tick();

		// These three buttons alone must leave the door shut, and btn1 completes it.
		foreach (string button in new[] { "btn5", "btn4", "btn2" }) EngineHost.Click(puzzle.transform.Find(button).gameObject);
		Assert.False(door.activeSelf);
		EngineHost.Click(puzzle.transform.Find("btn1").gameObject);

		Assert.True(door.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// Four pictures: clicks cycle the first three, and the 99th click shows the fourth, which opens.
	[Fact]
	public void ThePictureOpensOnlyWhenItsFourthImageShows()
	{
		DianjiHuanTu picture = EngineHost.Place("picture", typeof(DianjiHuanTu)).GetComponent<DianjiHuanTu>();
		picture.gos = Enumerable.Range(0, 4).Select(i => picture.transform.Find("image" + i).gameObject).ToArray();
		GameObject door = picture.transform.Find("door").gameObject;
		door.SetActive(false);
		picture.完成后要打开的物体列表 = new[] { door };
		// The Button's click is wired to picture.Click here, because the placed object does not do
		// it itself.
		picture.GetComponent<Button>().onClick.AddListener(picture.Click);
		EngineHost.Tick();

		// Clicks 1 to 98 run here, leaving the door shut until the 99th.
		for (int click = 1; click < 99; click++) EngineHost.Click(picture.gameObject);
		Assert.False(door.activeSelf);
		EngineHost.Click(picture.gameObject);

		Assert.True(picture.gos[3].activeSelf);
		Assert.True(door.activeSelf);
	}
}
