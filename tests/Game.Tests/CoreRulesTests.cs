/*
 * Checks three core services through the engine host: the timer manager's firing order and repeat
 * cancellation, a scene hotspot that spawns its close-up when clicked, and the save store's keys
 * by level and scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreRulesTests : GameTest
{
	[Fact]
	public void TimersFireInDueOrderAndARepeatRunsUntilCancelled()
	{
		var fired = new List<string>();
		timerManager timers = timerManager.GetInstance();
		timers.addTimer(0.2f, (id, data) => fired.Add("late"));
		timers.addTimer(0.1f, (id, data) => fired.Add("first"));
		timers.addTimer(0.1f, (id, data) => fired.Add("second"));
		int repeat = timers.addTimer(0.1f, 0.1f, (id, data) => fired.Add("tick" + data), 7);
		EngineHost.Run(0.35f);
		// cancelTimer takes the id that the repeating addTimer returned.
		timers.cancelTimer(repeat);
		EngineHost.Run(0.5f);

		// At 0.1 the three 0.1 timers fire in the order they were added. At 0.2 "late" comes
		// before the repeat's second tick, and the third tick at 0.3 is the last, since the cancel
		// at 0.35 stops any due later.
		Assert.Equal(new[] { "first", "second", "tick7", "late", "tick7", "tick7" }, fired);
	}

	[Fact]
	public void AHotspotHandsItsCloseUpNameToTheHandler()
	{
		Program.PlaceScene("game");
		// The fields are set while the object is inactive, so they are in place before the script
		// wakes.
		scenePanel_common scene = PlaceScript<scenePanel_common>("Canvas_scene/PanelRoot/scene1", s =>
		{
			s.Cur_scene = 1;
			s.root = s.transform;
			s.btns = new Transform[1];
		});
		EngineHost.Tick();
		EngineHost.Click(scene.transform.Find("btn_1").gameObject);

		Assert.NotNull(EngineHost.Find("Canvas_scene/PanelRoot/s1_guizi1(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void SavedStateIsKeptApartPerLevelAndScene()
	{
		SQLManager sql = SQLManager.GetInstance();
		// The OP and put-item states are keyed by name, level and scene; the get-item state is
		// keyed by name and level only.
		sql.ChangeOPState("box", 4, 1, true);
		sql.ChangeGetItemState("key", 4, true);
		sql.ChangePutItemState("key", 5, 1, true);

		Assert.True(sql.GetOPState("box", 4, 1, false));
		Assert.False(sql.GetOPState("box", 4, 2, false));
		Assert.False(sql.GetOPState("box", 5, 1, false));
		Assert.False(sql.GetGetItemState("key", 5));

		// DeleAllData clears level 4 only, so the put-item state saved under level 5 survives.
		sql.DeleAllData(4);
		Assert.False(sql.GetGetItemState("key", 4));
		Assert.True(sql.GetPutItemState("key", 5, 1));
	}
}
