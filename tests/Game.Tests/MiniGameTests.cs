// The mini-game framework (MiniGameController and the MiniGame* parts on its object).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a MiniGameController on an inactive object with generated nodes, adds the parts
/// under test, then activates the object and ticks, so every part wakes with its fields already
/// set.
/// </summary>
public class MiniGameTests : GameTest
{
	// The test's own click filter: src has only the abstract base and nothing implies a concrete one.
	class RefuseCheck : MiniGameClickCheck
	{
		/// <summary>
		/// This is the one node the filter blocks.
		/// </summary>
		public GameObject refused;
		/// <summary>
		/// Check returns false only for the refused object, so every other click passes.
		/// </summary>
		public override bool Check(GameObject go) { return go != refused; }
	}

	// An inactive mini-game object, so that fields are set before the parts' Awake.
	static MiniGameController Game(int nodeCount, bool tiles = false)
	{
		// Tile nodes get an Image for sprites; other nodes get a Text whose starting text is the
		// node's name.
		var go = new GameObject("miniGame");
		go.SetActive(false);
		var controller = go.AddComponent<MiniGameController>();
		controller.Nodes = Enumerable.Range(0, nodeCount).Select(i => new GameObject("node" + i)).ToArray();
		foreach (GameObject node in controller.Nodes)
			if (tiles) node.AddComponent<Image>();
			else node.AddComponent<Text>().text = node.name;
		return controller;
	}

	static Text Display()
	{
		// A loose Text that a part writes into, with no parent.
		return new GameObject("display").AddComponent<Text>();
	}

	[Fact]
	public void KeypadTypesTheClickedKeysUpToItsLength()
	{
		MiniGameController controller = Game(3);
		var keys = controller.gameObject.AddComponent<MiniGameKeyInputClick>();
		keys.keys = new[] { "1", "2", "3" };
		keys.text = Display();
		keys.maxCount = 3;
		controller.gameObject.SetActive(true);
		EngineHost.Tick();

		// Nodes 2, 0, 1, 1 type "3", "1", "2", "2"; maxCount 3 drops the last, which gives "312".
		foreach (int key in new[] { 2, 0, 1, 1 }) EngineHost.Click(controller.Nodes[key]);

		Assert.Equal("312", keys.text.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SentLevelIsTheOneWiped()
	{
		MiniGameController controller = Game(1);
		// SendClearLevel gets level 2 and passes it to the ClearLevelData that does the wiping.
		controller.gameObject.AddComponent<SendClearLevel>().level = 2;
		var clear = controller.gameObject.AddComponent<ClearLevelData>();
		clear.Clear = true;
		controller.gameObject.GetComponent<SendClearLevel>().clear = clear;
		controller.gameObject.SetActive(true);
		EngineHost.Tick();
		GameManager.SetPassLevel(2);
		GameManager.SetPassLevel(3);
		SQLManager.GetInstance().ChangeOPState("door", 2, 1, true);

		// The click wipes level 2's pass and save state, while level 3's pass stays.
		EngineHost.Click(controller.Nodes[0]);

		Assert.False(GameManager.GetPassLevel(2));
		Assert.False(SQLManager.GetInstance().GetOPState("door", 2, 1, false));
		Assert.True(GameManager.GetPassLevel(3));
		Assert.Empty(EngineHost.Exceptions);
	}

	// A sprite-order game of four tiles, solved by swapping, that clears level 2 and saves its order.
	static MiniGameController TileGame()
	{
		// The order check holds the solved sprites t0 to t3, and the set-up shuffles them. The
		// swap, SQL and LevelClear parts save the order under "tiles" and pass level 2 when the
		// order is solved.
		MiniGameController controller = Game(4, true);
		GameObject go = controller.gameObject;
		var check = go.AddComponent<MiniGameSpriteOrderCompletionCheck>();
		check.CorrectSpritesOrder = Enumerable.Range(0, 4).Select(i => Resources.Load<Sprite>("tiles/t" + i)).ToArray();
		go.AddComponent<MiniGameSpritesOrderSetUp>().completionCheck = check;
		go.AddComponent<MiniGameSwapClick>();
		go.AddComponent<MiniGameSpriteSwapBehavior>();
		go.AddComponent<MiniGameSpriteOrderSQLOperation>().Key = "tiles";
		go.AddComponent<LevelClear>().level = 2;
		go.SetActive(true);
		EngineHost.Tick();
		return controller;
	}

	static string[] Tiles(MiniGameController controller)
	{
		// This reads the current tile order as sprite names, one per node.
		return controller.Nodes.Select(n => n.GetComponent<Image>().sprite.name).ToArray();
	}

	/// <summary>
	/// Two clicks in a row swap the two nodes' contents.
	/// </summary>
	static void Swap(MiniGameController controller, int a, int b)
	{
		EngineHost.Click(controller.Nodes[a]);
		EngineHost.Click(controller.Nodes[b]);
	}

	[Fact]
	public void TilesAreShuffledSolvedBySwapsAndKeptAcrossARestart()
	{
		MiniGameController controller = TileGame();
		string[] solved = { "t0", "t1", "t2", "t3" };
		// The shuffle is a permutation of the solved tiles.
		Assert.Equal(solved, Tiles(controller).OrderBy(n => n));

		// This first swap means the solved order is always reached by a click, even if the shuffle
		// came out already in order.
		Swap(controller, 0, 1);
		// For each position, the tile that belongs there is swapped in, which sorts all four
		// tiles.
		for (int i = 0; i < solved.Length; i++)
			if (Tiles(controller)[i] != solved[i]) Swap(controller, i, System.Array.IndexOf(Tiles(controller), solved[i]));
		Assert.Equal(solved, Tiles(controller));
		Assert.True(GameManager.GetPassLevel(2));
		// After the level is passed, a last swap leaves t1, t0, t2, t3. After the restart, the
		// fresh game shows that saved order instead of a new shuffle.
		Swap(controller, 0, 1);
		Restart();
		controller = TileGame();

		Assert.Equal(new[] { "t1", "t0", "t2", "t3" }, Tiles(controller));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RefusedClickIsStoppedAndSwappedTextsStayUntilTheLevelIsWiped()
	{
		// The same text game is rebuilt after each restart. Node 2 is refused, the order is saved
		// under "texts", and the solved order passes level 3.
		System.Func<MiniGameController> textGame = () =>
		{
			MiniGameController game = Game(3);
			game.gameObject.AddComponent<MiniGameSwapClick>();
			game.gameObject.AddComponent<MiniGameTextSwapBehavior>();
			game.gameObject.AddComponent<RefuseCheck>().refused = game.Nodes[2];
			game.gameObject.AddComponent<MiniGameTextOrderSQLOperation>().Key = "texts";
			game.gameObject.AddComponent<MiniGameTextOrderCompletionCheck>().CorrectTextsOrder = new[] { "node1", "node0", "node2" };
			game.gameObject.AddComponent<LevelClear>().level = 3;
			game.gameObject.SetActive(true);
			EngineHost.Tick();
			return game;
		};
		MiniGameController controller = textGame();

		// Node 0 is picked, the click on refused node 2 is stopped, and node 1 completes a swap of
		// 0 and 1, which gives the solved order.
		EngineHost.Click(controller.Nodes[0]);
		EngineHost.Click(controller.Nodes[2]);
		EngineHost.Click(controller.Nodes[1]);
		Assert.True(GameManager.GetPassLevel(3));
		Restart();
		controller = textGame();
		Assert.Equal(new[] { "node1", "node0", "node2" }, controller.Nodes.Select(n => n.GetComponent<Text>().text));
		// Wiping the current level's data (level 4, as set by the base class) drops the saved
		// order, so the next build shows the starting texts.
		SQLManager.GetInstance().DeleAllData(GameManager.cur_level);
		Restart();
		controller = textGame();
		Assert.Equal(new[] { "node0", "node1", "node2" }, controller.Nodes.Select(n => n.GetComponent<Text>().text));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SetUpsRunAtStartEnableAndDisable()
	{
		MiniGameController controller = Game(0);
		// Three clear set-ups are added, one each for start, enable and disable, and each has its
		// own text set to "x".
		var setUps = new[] { MiniGameSetUp.Type.OnStart, MiniGameSetUp.Type.OnEnable, MiniGameSetUp.Type.OnDisable }.Select(type =>
		{
			var setUp = controller.gameObject.AddComponent<MiniGameClearTextSetUp>();
			setUp.SetUpType = type;
			setUp.text = Display();
			setUp.text.text = "x";
			return setUp.text;
		}).ToArray();
		controller.gameObject.SetActive(true);
		EngineHost.Tick();
		// The first activation clears only the OnStart text, and the OnEnable one stays "x".
		Assert.Equal(new[] { "", "x", "x" }, setUps.Select(t => t.text));

		setUps[0].text = "x";
		controller.gameObject.SetActive(false);
		// Deactivation clears the OnDisable text.
		Assert.Equal(new[] { "x", "x", "" }, setUps.Select(t => t.text));
		controller.gameObject.SetActive(true);
		EngineHost.Tick();
		// Activating again clears the OnEnable text. OnStart does not run again, so the "x"
		// written back at the start of this step stays.
		Assert.Equal(new[] { "x", "", "" }, setUps.Select(t => t.text));
	}

	static Text[] Digits(string digits)
	{
		// Each character becomes its own Text, which is the form the date checks read.
		return digits.Select(d => { Text t = Display(); t.text = d.ToString(); return t; }).ToArray();
	}

	[Fact]
	public void DateChecksTellImpossibleAndEmptyDates()
	{
		MiniGameController controller = Game(0);
		var wrong = controller.gameObject.AddComponent<WrongDateCheck>();
		var empty = controller.gameObject.AddComponent<EmptyDateCheck>();

		// The check is true for "10230" and "10229" but false for "20229", which differs only in
		// its first digit.
		wrong.text = Digits("10230");
		Assert.True(wrong.Check(controller));
		wrong.text = Digits("10229");
		Assert.True(wrong.Check(controller));
		wrong.text = Digits("20229");
		Assert.False(wrong.Check(controller));

		// The check is true for "10306" and false for "10305", which differ only in their last
		// digit.
		empty.text = Digits("10306");
		Assert.True(empty.Check(controller));
		empty.text = Digits("10305");
		Assert.False(empty.Check(controller));
	}
}
