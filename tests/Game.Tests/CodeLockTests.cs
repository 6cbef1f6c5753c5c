using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CodeLockTests : GameTest
{
	click_by_one_by codeLock;
	GameObject door;

	// A lock scene object as the level holds it: digit buttons whose onClick calls Click1 with the
	// button, and a door with its own save key to open.
	void PlaceLock(string answer)
	{
		EngineHost.Place("music", typeof(addMusicManager));
		codeLock = EngineHost.Place("codeLock", typeof(click_by_one_by)).GetComponent<click_by_one_by>();
		codeLock.Answerstr = answer;
		door = codeLock.transform.Find("door").gameObject;
		door.AddComponent<baseGuizi>().saveOpenInfoKey = "door";
		door.SetActive(false);
		codeLock.完成后要打开的物体列表 = new[] { door };
		for (int digit = 0; digit <= 9; digit++)
		{
			GameObject button = codeLock.transform.Find(digit.ToString()).gameObject;
			button.GetComponent<Button>().onClick.AddListener(() => codeLock.Click1(button));
		}
		EngineHost.Tick();
	}

	void Press(params string[] keys)
	{
		foreach (string key in keys) EngineHost.Click(codeLock.transform.Find(key).gameObject);
	}

	[Fact]
	public void TheRightSequenceOpensTheDoorAndSavesIt()
	{
		PlaceLock("3,1,4");

		Press("3", "1", "4");

		Assert.True(door.activeSelf);
		Assert.True(SQLManager.GetInstance().GetOPState("door", 4, 1, false));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AWrongPressStartsTheSequenceOver()
	{
		PlaceLock("3,1,4");

		Press("3", "1", "9", "4");
		Assert.False(door.activeSelf);

		Press("3", "1", "4");
		Assert.True(door.activeSelf);
	}

	[Fact]
	public void TheSolvedLockOpensOnlyOnce()
	{
		PlaceLock("3,1,4");
		Press("3", "1", "4");
		door.SetActive(false);

		Press("3", "1", "4");

		Assert.False(door.activeSelf);
	}

	// The dial lock is enabled with its object, before its Start finds the dials.
	[Fact]
	public void TheDialLockEnablesAndOpensOnItsSequence()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		click_by_one_by_r_g1 dials = PlaceScript<click_by_one_by_r_g1>("dialLock", l => l.Answerstr = "2,1,3");
		GameObject door = PlaceDoor(dials);
		for (int dial = 1; dial <= 3; dial++)
		{
			GameObject button = dials.transform.Find("btn/" + dial).gameObject;
			button.GetComponent<Button>().onClick.AddListener(() => dials.Click1(button));
		}
		EngineHost.Tick();

		foreach (string dial in new[] { "2", "1", "3" }) EngineHost.Click(dials.transform.Find("btn/" + dial).gameObject);

		Assert.True(door.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A full code typed while a panel covers the scene does not open; the next press starts over.
	[Fact]
	public void ThePictureLockTakesTheCodeAgainAfterAPanelClosed()
	{
		EngineHost.Place("music", typeof(addMusicManager));
		pic_ro1 picture = PlaceScript<pic_ro1>("pictureLock", l =>
		{
			l.answer = "312";
			for (int key = 1; key <= 4; key++) l.btn.Add(l.transform.Find("btn/" + key));
		});
		GameObject door = PlaceDoor(picture);
		EngineHost.Tick();
		System.Action<string> type = keys => { foreach (char key in keys) EngineHost.Click(picture.transform.Find("btn/" + key).gameObject); };

		PanelManager.isUiShow = true;
		type("312");
		PanelManager.isUiShow = false;
		Assert.False(door.activeSelf);
		type("4312");

		Assert.True(door.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}
}
