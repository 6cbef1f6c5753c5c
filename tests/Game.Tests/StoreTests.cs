// A product bought through the store opens the payment choice and waits; the billing
// stand-in never pays, so nothing is granted, while the game's own success callback grants it.
using UnityEngine;
using Xunit;

public class StoreTests : ServerTest
{
	[Fact]
	public void StorePurchaseWaitsUnpaidAndTheSuccessCallbackGrantsItsTips()
	{
		Transform root = StartGame();
		EngineHost.Click(EngineHost.Find("homePanel/removeAd_btn"));
		EngineHost.Click(root.Find("storePanel(Clone)").GetComponent<storePanel>().tip6.gameObject);
		WX_ZFB_payPanel choice = root.GetComponentInChildren<WX_ZFB_payPanel>();
		EngineHost.Click(choice.transform.Find("root/WXBtn").gameObject);
		EngineHost.Run(1);

		Assert.NotNull(GameManager.waitingPanel);
		Assert.Equal(2, GameManager.GetInstance().getTipsCount());

		WX_ZFB_PayManager.GetInstance().PayResult_WX("SUCCESS");
		EngineHost.Tick();
		Assert.Null(GameManager.waitingPanel);
		Assert.Equal(14, GameManager.GetInstance().getTipsCount());
		Assert.Empty(EngineHost.Exceptions);
	}
}
