// Job 15: the mini-game framework (MiniGameController and the MiniGame* parts on its object).
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job15MiniGameTests : GameTest
{
	// A test's own parts, where src has only the abstract base.
	class CodeCheck : MiniGameCompletionCheck
	{
		public Text display;
		public string code;
		public override bool Check(MiniGameController controller) { return display.text == code; }
	}

	class RefuseCheck : MiniGameClickCheck
	{
		public GameObject refused;
		public override bool Check(GameObject go) { return go != refused; }
	}

	class TextSwap : MiniGameSwapBehavior
	{
		public int thread;
		public override async Task Swap(GameObject go1, GameObject go2)
		{
			await Task.Yield();
			thread = System.Environment.CurrentManagedThreadId;
			Text a = go1.GetComponent<Text>(), b = go2.GetComponent<Text>();
			string t = a.text;
			a.text = b.text;
			b.text = t;
		}
	}

	// An inactive mini-game object, so that fields are set before the parts' Awake.
	static MiniGameController Game(int nodeCount)
	{
		var go = new GameObject("miniGame");
		go.SetActive(false);
		var controller = go.AddComponent<MiniGameController>();
		controller.Nodes = Enumerable.Range(0, nodeCount).Select(i => new GameObject("node" + i)).ToArray();
		foreach (GameObject node in controller.Nodes) node.AddComponent<Text>().text = node.name;
		return controller;
	}

	static Text Display()
	{
		return new GameObject("display").AddComponent<Text>();
	}

	[Fact]
	public void KeypadInTheRightOrderClearsTheLevel()
	{
		MiniGameController controller = Game(3);
		var keys = controller.gameObject.AddComponent<MiniGameKeyInputClick>();
		keys.keys = new[] { "1", "2", "3" };
		keys.text = Display();
		keys.maxCount = 3;
		var check = controller.gameObject.AddComponent<CodeCheck>();
		check.display = keys.text;
		check.code = "312";
		controller.gameObject.AddComponent<LevelClear>().level = 2;
		controller.gameObject.SetActive(true);
		EngineHost.Tick();

		EngineHost.Click(controller.Nodes[2]);
		EngineHost.Click(controller.Nodes[0]);
		Assert.False(GameManager.GetPassLevel(2));
		EngineHost.Click(controller.Nodes[1]);
		Assert.True(GameManager.GetPassLevel(2));
		EngineHost.Click(controller.Nodes[1]);

		Assert.Equal("312", keys.text.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SentLevelIsTheOneWiped()
	{
		MiniGameController controller = Game(1);
		controller.gameObject.AddComponent<SendClearLevel>().level = 2;
		var clear = controller.gameObject.AddComponent<ClearLevelData>();
		clear.Clear = true;
		controller.gameObject.GetComponent<SendClearLevel>().clear = clear;
		controller.gameObject.SetActive(true);
		EngineHost.Tick();
		GameManager.SetPassLevel(2);
		GameManager.SetPassLevel(3);
		SQLManager.GetInstance().ChangeOPState("door", 2, 1, true);

		EngineHost.Click(controller.Nodes[0]);

		Assert.False(GameManager.GetPassLevel(2));
		Assert.False(SQLManager.GetInstance().GetOPState("door", 2, 1, false));
		Assert.True(GameManager.GetPassLevel(3));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RefusedClickIsStoppedAndAwaitedSwapEndsWithinTheFrame()
	{
		MiniGameController controller = Game(3);
		controller.gameObject.AddComponent<MiniGameSwapClick>();
		var swap = controller.gameObject.AddComponent<TextSwap>();
		controller.gameObject.AddComponent<RefuseCheck>().refused = controller.Nodes[2];
		controller.gameObject.SetActive(true);
		EngineHost.Tick();

		EngineHost.Click(controller.Nodes[0]);
		EngineHost.Click(controller.Nodes[2]);
		EngineHost.Click(controller.Nodes[1]);

		Assert.Equal(new[] { "node1", "node0", "node2" }, controller.Nodes.Select(n => n.GetComponent<Text>().text));
		Assert.Equal(System.Environment.CurrentManagedThreadId, swap.thread);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SetUpsRunAtStartEnableAndDisable()
	{
		MiniGameController controller = Game(0);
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
		Assert.Equal(new[] { "", "x", "x" }, setUps.Select(t => t.text));

		setUps[0].text = "x";
		controller.gameObject.SetActive(false);
		Assert.Equal(new[] { "x", "x", "" }, setUps.Select(t => t.text));
		controller.gameObject.SetActive(true);
		EngineHost.Tick();
		Assert.Equal(new[] { "x", "", "" }, setUps.Select(t => t.text));
	}

	static Text[] Digits(string digits)
	{
		return digits.Select(d => { Text t = Display(); t.text = d.ToString(); return t; }).ToArray();
	}

	[Fact]
	public void DateChecksTellImpossibleAndEmptyDates()
	{
		MiniGameController controller = Game(0);
		var wrong = controller.gameObject.AddComponent<WrongDateCheck>();
		var empty = controller.gameObject.AddComponent<EmptyDateCheck>();

		wrong.text = Digits("10230");
		Assert.True(wrong.Check(controller));
		wrong.text = Digits("10229");
		Assert.True(wrong.Check(controller));
		wrong.text = Digits("20229");
		Assert.False(wrong.Check(controller));

		empty.text = Digits("10306");
		Assert.True(empty.Check(controller));
		empty.text = Digits("10305");
		Assert.False(empty.Check(controller));
	}
}
