using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TilePuzzleTests : GameTest
{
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

	// A 3x3 board whose slots posRoot/1 to 9 stand 100 apart, row by row.
	static Vector3[] Slots(Transform puzzle)
	{
		Vector3[] cells = new Vector3[9];
		for (int cell = 0; cell < 9; cell++)
			puzzle.Find("posRoot/" + (cell + 1)).localPosition = cells[cell] = new Vector3(cell % 3 * 100, -(cell / 3) * 100, 0);
		return cells;
	}

	// The tile on each cell, read from where the tiles btnRoot/1 to 9 stand.
	static int[] Layout(Transform puzzle, Vector3[] cells)
	{
		int[] layout = new int[9];
		for (int tile = 1; tile <= 9; tile++)
			layout[System.Array.IndexOf(cells, puzzle.Find("btnRoot/" + tile).localPosition)] = tile;
		return layout;
	}

	static move_fk PlaceSlider()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		move_fk puzzle = EngineHost.Place("slider", typeof(move_fk)).GetComponent<move_fk>();
		for (int tile = 1; tile <= 9; tile++)
		{
			GameObject go = puzzle.transform.Find("btnRoot/" + tile).gameObject;
			go.GetComponent<Button>().onClick.AddListener(() => puzzle.Click1(go));
		}
		return puzzle;
	}

	// Sliding keeps the parity of the tiles' order on a board three wide, so a layout can be slid
	// to 1..8 only with an even count of out-of-order pairs. Each enable shuffles again.
	[Fact]
	public void EveryShuffleOfTheSlidingBoardCanBeSolved()
	{
		move_fk puzzle = PlaceSlider();
		Vector3[] cells = Slots(puzzle.transform);
		EngineHost.Tick();

		for (int shuffle = 0; shuffle < 20; shuffle++)
		{
			int[] tiles = Layout(puzzle.transform, cells).Where(t => t != 9).ToArray();
			Assert.Equal(0, Enumerable.Range(0, 8).Sum(i => tiles.Skip(i + 1).Count(t => t < tiles[i])) % 2);
			puzzle.gameObject.SetActive(false);
			puzzle.gameObject.SetActive(true);
		}
	}

	// A tile clicked again while it slides: the tile and the empty cell's marker stay on cells.
	[Fact]
	public void ASecondClickMidSlideKeepsTheBoardOnItsCells()
	{
		move_fk puzzle = PlaceSlider();
		Vector3[] cells = Slots(puzzle.transform);
		EngineHost.Tick();
		int[] layout = Layout(puzzle.transform, cells);
		int empty = System.Array.IndexOf(layout, 9);
		GameObject tile = puzzle.transform.Find("btnRoot/" + layout[empty % 3 == 0 ? empty + 1 : empty - 1]).gameObject;

		EngineHost.Click(tile);
		EngineHost.Click(tile);
		EngineHost.Run(0.5f);

		Assert.Equal(cells[empty], tile.transform.localPosition);
		Assert.Contains(puzzle.transform.Find("posRoot/9").localPosition, cells);
	}

	// The other sliding board lays its tiles out shuffled when it starts.
	[Fact]
	public void TheSlidingCabinetBoardIsLaidOutAtStart()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		move_fk_g2 puzzle = EngineHost.Place("slider", typeof(move_fk_g2)).GetComponent<move_fk_g2>();
		Vector3[] cells = Slots(puzzle.transform);
		EngineHost.Tick();

		int[] layout = Layout(puzzle.transform, cells);
		Assert.Equal(Enumerable.Range(1, 9), layout.OrderBy(t => t));
		Assert.Equal(cells[System.Array.IndexOf(layout, 9)], puzzle.transform.Find("posRoot/9").localPosition);
		Assert.Empty(EngineHost.Exceptions);
	}
}
