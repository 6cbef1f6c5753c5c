using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job12TilePuzzleTests : GameTest
{
	GameObject PlaceDoor(baseGuizi puzzle)
	{
		GameObject door = puzzle.transform.Find("door").gameObject;
		door.SetActive(false);
		puzzle.完成后要打开的物体列表 = new[] { door };
		return door;
	}

	[Fact]
	public void SwappingTwoTilesIntoTheAnswerOpens()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		pingtuOP puzzle = EngineHost.Place("jigsaw", typeof(pingtuOP)).GetComponent<pingtuOP>();
		puzzle.ansStr = "2,1";
		puzzle.seleOBJ = null;
		GameObject door = PlaceDoor(puzzle);
		EngineHost.Tick();
		Transform tile1 = puzzle.transform.Find("1");

		EngineHost.Click(tile1.gameObject);
		Assert.False(door.activeSelf);
		EngineHost.Click(puzzle.transform.Find("2").gameObject);

		Assert.True(tile1.Find("2").gameObject.activeSelf);
		Assert.False(tile1.Find("1").gameObject.activeSelf);
		Assert.True(door.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A two-cell board: whatever the start, sliding tile 1 twice passes through the solved order.
	[Fact]
	public void ASlidingBoardOpensWhenATileCompletesIt()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		move_fk_g2 puzzle = EngineHost.Place("slider", typeof(move_fk_g2)).GetComponent<move_fk_g2>();
		puzzle.xCount = 1;
		puzzle.yCount = 2;
		puzzle.noneNumb = 2;
		GameObject door = PlaceDoor(puzzle);
		GameObject tile = puzzle.transform.Find("btnRoot/1").gameObject;
		tile.GetComponent<Button>().onClick.AddListener(() => puzzle.Click1(tile));
		EngineHost.Tick();

		EngineHost.Click(tile);
		EngineHost.Run(0.5f);
		EngineHost.Click(tile);

		Assert.True(door.activeSelf);
	}
}
