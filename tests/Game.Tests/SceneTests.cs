/*
 * Tests that entering a level restores its state: the saved scene from curScene_2, the inventory
 * in bar order, and a close-up opened through an enterTX hotspot. A close-up left through exitTX
 * must not come back, and the open state of a lid in an Event close-up must survive a restart. The
 * tests also cover a pending revival talk that plays once and a start at level 122. OpenCloseUp
 * places and switches on the hotspot. Reenter goes home and loads level 2 again, with frames run
 * after each step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
	// A hotspot of the scene that opens a close-up when it is switched on.
	static void OpenCloseUp(string name)
	{
		GameObject hotspot = EngineHost.Place("Canvas_scene/PanelRoot/scene3(Clone)/hotspot");
		hotspot.SetActive(false);
		// str is set while the hotspot is inactive, so it holds the close-up name when enterTX
		// starts on activation.
		hotspot.AddComponent<enterTX>().str = name;
		hotspot.SetActive(true);
		EngineHost.Tick();
	}

	static void Reenter()
	{
		// Going home and back reloads level 2 from saved state rather than keeping the live
		// objects.
		GameManager.GetInstance().goHome();
		EngineHost.Run(0.2f);
		GameManager.GetInstance().loadLevel(2);
		EngineHost.Run(0.2f);
	}

	[Fact]
	public void EnteringALevelRestoresItsSceneInventoryAndOpenCloseUp()
	{
		// Saved scene 3 for level 2 is why scene3(Clone) is expected under PanelRoot.
		PlayerPrefs.SetInt("curScene_2", 3);
		SQLManager.GetInstance().AddItem("key", 1, 1);
		SQLManager.GetInstance().AddItem("hammer", 1, 1);
		Program.Start();

		GameManager.GetInstance().loadLevel(2);
		EngineHost.Run(0.2f);
		Assert.NotNull(EngineHost.Find("Canvas_scene/PanelRoot/scene3(Clone)"));
		// Both the bar and gameSceneManager must list the items in the order they were added.
		Assert.Equal(new object[] { "key", "hammer" }, uiManager.instance.itemListName.ToArray());
		Assert.Equal(new[] { "key", "hammer" }, gameSceneManager.instance.itemList);

		OpenCloseUp("guizi1");
		Reenter();
		// On re-entry the saved close-up is reopened and the scene under it is hidden.
		Assert.True(EngineHost.Find("Canvas_scene/PanelRoot/guizi1(Clone)").activeSelf);
		Assert.False(EngineHost.Find("Canvas_scene/PanelRoot/scene3(Clone)").activeSelf);
		Assert.Equal(new object[] { "key", "hammer" }, uiManager.instance.itemListName.ToArray());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ACloseUpLeftWithBackIsNotReopened()
	{
		PlayerPrefs.SetInt("curScene_2", 3);
		Program.Start();
		GameManager.GetInstance().loadLevel(2);
		EngineHost.Run(0.2f);
		OpenCloseUp("guizi1");

		// Placing the back object with exitTX leaves the close-up, so re-entry must find no guizi1
		// and an active scene3.
		EngineHost.Place("Canvas_scene/PanelRoot/guizi1(Clone)/back", typeof(exitTX));
		EngineHost.Tick();
		Reenter();
		Assert.Null(EngineHost.Find("Canvas_scene/PanelRoot/guizi1(Clone)"));
		Assert.True(EngineHost.Find("Canvas_scene/PanelRoot/scene3(Clone)").activeSelf);
	}

	// An Event close-up as its prefab holds it: guiziContl_Event on the panel, a return button and
	// a lid whose open state is saved.
	static GameObject EventCloseUp()
	{
		GameObject panel = new GameObject("Event_box");
		panel.SetActive(false);
		new GameObject("return").transform.SetParent(panel.transform);
		GameObject lid = new GameObject("lid");
		lid.transform.SetParent(panel.transform);
		// The lid saves its open state under "lid", and the panel's guiziContl_Event is added last
		// so the lid already exists when the panel is switched on.
		lid.AddComponent<baseGuizi>().saveOpenInfoKey = "lid";
		panel.AddComponent<guiziContl_Event>();
		panel.SetActive(true);
		EngineHost.Tick();
		return lid;
	}

	[Fact]
	public void WhatWasOpenedInAnEventCloseUpShowsOpenOnTheNextVisit()
	{
		// Set before the close-up is built, for both the first visit and the one after Restart.
		GameManager.cur_scene = 3;
		GameObject lid = EventCloseUp();
		// Nothing is saved yet, so the lid starts hidden.
		Assert.False(lid.activeSelf);
		GameObject key = new GameObject("key");
		key.transform.SetParent(lid.transform.parent);
		key.AddComponent<baseGuizi>().完成后要打开的物体列表 = new[] { lid };
		// The key's onOpen switches on its only listed object, the lid, and the lid's open state
		// is saved through its key.
		key.GetComponent<baseGuizi>().onOpen();

		Restart();
		// A freshly built close-up after Restart must show the lid open from the saved state.
		Assert.True(EventCloseUp().activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void APendingRevivalTalkPlaysOnce()
	{
		PlayerPrefs.SetInt("deadToLiveTalkId", 2);
		Program.Start();

		GameManager.GetInstance().loadLevel(2);
		EngineHost.Run(0.3f);
		// The pending id's talk is shown at once and its pref is removed, so the load after
		// nextBtn finds no talk panel.
		Assert.Equal("对话3", EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)/talkText").GetComponent<Text>().text);
		Assert.False(PlayerPrefs.HasKey("deadToLiveTalkId"));

		EngineHost.Click(EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)/nextBtn"));
		GameManager.GetInstance().loadLevel(2);
		EngineHost.Run(0.3f);
		Assert.Null(EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheGameSceneStartsAtLevel122WithoutASavedCloseUp()
	{
		// Only checks that the game scene starts at level 122 with no saved close-up and without
		// exceptions.
		GameManager.cur_level = 122;
		Program.PlaceScene("game");
		EngineHost.Tick();
		Assert.Empty(EngineHost.Exceptions);
	}
}
