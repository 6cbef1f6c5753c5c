// The update file on the server gives the newest version and its address (GameManager
// keeps the address at the start); a newer version than the app's opens the update panel, whose
// button opens the address, an older one does not, and with the server unreachable the check takes
// its error branch and shows nothing.
using UnityEngine;
using Xunit;

public class UpdateTests : ServerTest
{
	[Fact]
	public void OnlyANewerVersionOnTheServerOpensTheUpdatePanel()
	{
		Server.Files["/627.txt"] = "7\nhttp://127.0.0.1/game7.apk";
		GameManager.updata_apkURL = string.Empty;
		Transform root = StartGame();
		WX_ZFB_PayManager update = WX_ZFB_PayManager.GetInstance();
		update.onReqGetVersion("5");
		TickUntil(() => EngineHost.Find("Canvas_ui/Root/upDataPanel(Clone)") != null && GameManager.updata_apkURL != "");
		Assert.Equal("http://127.0.0.1/game7.apk", GameManager.updata_apkURL);
		EngineHost.Click(root.Find("upDataPanel(Clone)").GetComponent<upDataPanel>().transform.Find("root/ok").gameObject);
		EngineHost.Run(1);
		Assert.Equal("http://127.0.0.1/game7.apk", Application.LastOpenedURL);
		Assert.Null(EngineHost.Find("Canvas_ui/Root/upDataPanel(Clone)"));

		Server.Files["/627.txt"] = "8\nhttp://127.0.0.1/game8.apk";
		update.onReqGetVersion("9");
		TickUntil(() => update.NewVersion == 8);
		EngineHost.Tick();
		Assert.Null(EngineHost.Find("Canvas_ui/Root/upDataPanel(Clone)"));

		Server.Dispose();
		update.onReqGetVersion("5");
		TickUntil(() => false, 1000);
		Assert.Equal(8, update.NewVersion);
		Assert.Null(EngineHost.Find("Canvas_ui/Root/upDataPanel(Clone)"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
