/*
 * Tests the task steps placed by updataSJ. PlaceTaskStep adds the component to an inactive object,
 * sets the task name and step, switches it on and ticks. A new step must be saved as a string with
 * the task name in taskManagerText, and it flips the task button's badge. The task list then opens
 * and closes, toggling PanelManager.isUiShow. A step at or below the saved one must change
 * nothing.
 */
using UnityEngine;
using Xunit;

public class TaskTests : GameTest
{
	// A task step as a scene holds it: an updataSJ with its task and step, switched on.
	static void PlaceTaskStep(string taskName, int taskState)
	{
		GameObject step = EngineHost.Place("Canvas_scene/PanelRoot/taskStep");
		step.SetActive(false);
		updataSJ task = step.AddComponent<updataSJ>();
		task.taskName = taskName;
		task.taskState = taskState;
		step.SetActive(true);
		EngineHost.Tick();
	}

	[Fact]
	public void AStepIsSavedTheBadgeFlipsAndTheTaskListOpensAndCloses()
	{
		GameManager.cur_level = 1;
		Program.PlaceScene("game");
		EngineHost.Tick();

		PlaceTaskStep("task_a", 1);
		Assert.Equal("1", PlayerPrefs.GetString("task_a"));
		Assert.Equal("task_a", PlayerPrefs.GetString("taskManagerText"));
		EngineHost.Tick();
		Transform taskButton = uiManager.instance.btn_task;
		// A new step shows badge child 2 and hides child 1; opening the list shows child 1 again.
		Assert.True(taskButton.Find("2").gameObject.activeSelf);
		Assert.False(taskButton.Find("1").gameObject.activeSelf);
		// After 3 s the UpdataSJ announcement is gone.
		EngineHost.Run(3f);
		Assert.Null(EngineHost.Find("Canvas_ui/Root/UpdataSJ(Clone)"));

		EngineHost.Click(taskButton.gameObject);
		Assert.True(taskButton.Find("1").gameObject.activeSelf);
		GameObject list = EngineHost.Find("Canvas_ui/Root/uiPanel/taskPanel(Clone)");
		EngineHost.Tick();
		// isUiShow is true while the list is open and false once it is closed.
		Assert.True(PanelManager.isUiShow);
		EngineHost.Click(list.transform.Find("root/close").gameObject);
		EngineHost.Run(0.5f);
		Assert.Null(EngineHost.Find("Canvas_ui/Root/uiPanel/taskPanel(Clone)"));
		Assert.False(PanelManager.isUiShow);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AStepAlreadyReachedIsNeitherSavedNorAnnouncedAgain()
	{
		GameManager.cur_level = 1;
		Program.PlaceScene("game");
		// Saved step 2 is past step 1, so placing step 1 must leave "2" and show no announcement.
		PlayerPrefs.SetString("task_a", "2");

		PlaceTaskStep("task_a", 1);

		Assert.Equal("2", PlayerPrefs.GetString("task_a"));
		Assert.Null(EngineHost.Find("Canvas_ui/Root/UpdataSJ(Clone)"));
	}
}
