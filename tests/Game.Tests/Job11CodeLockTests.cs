using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job11CodeLockTests : GameTest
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
}
