/*
 * Checks the cabinet scripts in the game scene. A cabinet closed with its save key stays closed
 * after Restart. payMoney takes gold from PlayerPrefs "goldCount" or shows its failure object. A
 * RemotechangeOtherOP for scene 2 makes a box under that scene's guiziContl show up.
 */
using UnityEngine;
using Xunit;

public class CabinetTests : GameTest
{
	static canOpen_closeGuiziRoot PlaceCabinet()
	{
		// saveRootInfo "drawer" is the key under which the open or closed state is saved and read
		// back after Restart.
		return PlaceScript<canOpen_closeGuiziRoot>("Canvas_scene/PanelRoot/s1_guizi1", c => c.saveRootInfo = "drawer");
	}

	[Fact]
	public void AClosedCabinetStaysClosedAfterARestart()
	{
		Program.PlaceScene("game");
		canOpen_closeGuiziRoot cabinet = PlaceCabinet();
		EngineHost.Tick();
		EngineHost.Click(cabinet.transform.Find("close_btn").gameObject);
		Assert.False(cabinet.transform.Find("root").gameObject.activeSelf);

		Restart();
		Program.PlaceScene("game");
		cabinet = PlaceCabinet();
		EngineHost.Tick();

		Assert.False(cabinet.transform.Find("root").gameObject.activeSelf);
		Assert.True(cabinet.transform.Find("open_btn").gameObject.activeSelf);
	}

	[Fact]
	public void PayingGoldOpensAndTooLittleGoldRefuses()
	{
		Program.PlaceScene("game");
		PlayerPrefs.SetInt("goldCount", 40);
		// Payment happens while the script is placed, with no Tick: 40 gold less 30 leaves 10 and
		// shows SuccessTr.
		payMoney pay = PlaceScript<payMoney>("Canvas_scene/PanelRoot/s1_guizi1/pay", p => { p.payCount = 30; p.SuccessTr.SetActive(false); });
		Assert.Equal(10, PlayerPrefs.GetInt("goldCount"));
		Assert.True(pay.SuccessTr.activeSelf);

		// With only 10 gold left, a second 30 is refused: gold stays 10, failTr shows and the pay
		// object switches itself off.
		pay = PlaceScript<payMoney>("Canvas_scene/PanelRoot/s1_guizi1/pay2", p => { p.payCount = 30; p.SuccessTr.SetActive(false); p.failTr.SetActive(false); });
		Assert.Equal(10, PlayerPrefs.GetInt("goldCount"));
		Assert.False(pay.SuccessTr.activeSelf);
		Assert.True(pay.failTr.activeSelf);
		Assert.False(pay.gameObject.activeSelf);
	}

	[Fact]
	public void ARemoteOpenShowsTheObjectWhenItsSceneOpens()
	{
		Program.PlaceScene("game");
		PlaceScript<RemotechangeOtherOP>("Canvas_scene/PanelRoot/s1_guizi1/remote", r => { r.key = "box"; r.scene = 2; });
		EngineHost.Tick();

		// The box is placed inactive under scene 2's cabinet, and guiziContl is placed after it,
		// so the remote open from scene 1 is what switches it on.
		GameManager.cur_scene = 2;
		GameObject box = PlaceScript<open_guizi>("Canvas_scene/PanelRoot/s2_guizi1/root/box", b => b.saveOpenInfoKey = "box").gameObject;
		box.SetActive(false);
		EngineHost.Place("Canvas_scene/PanelRoot/s2_guizi1", typeof(guiziContl));
		EngineHost.Tick();

		Assert.True(box.activeSelf);
	}
}
