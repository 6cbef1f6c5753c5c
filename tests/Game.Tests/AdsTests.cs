// In a game scene the 240 s timer shows an interstitial unless ads were removed, and a
// rewarded video gives a tip on every second view.
using UnityEngine;
using Xunit;

public class AdsTests : ServerTest
{
	[Fact]
	public void TheTimerShowsAnInterstitialOnlyWithAdsAndEverySecondRewardedViewAddsATip()
	{
		StartGame();
		EngineHost.Click(EngineHost.Find("homePanel/start_btn"));
		EngineHost.Tick();
		Transform root = EngineHost.Find("Canvas_ui/Root").transform;
		// With "ads" set, 241 s pass with no interstitial panel.
		PlayerPrefs.SetInt("ads", 1);
		EngineHost.Run(241);
		Assert.True(NowShowADPanel.instance == null);

		// Once the key is removed, the next 240 s bring the interstitial panel up, and 3 s later
		// it is gone.
		PlayerPrefs.DeleteKey("ads");
		EngineHost.Run(240);
		Assert.True(NowShowADPanel.instance != null);
		EngineHost.Run(3);
		Assert.True(NowShowADPanel.instance == null);

		// Each pass opens the ad panel, clicks the video button and gives the ad a second to
		// report. It expects the tip count to be one higher than after the pass before, first 2
		// and then 3.
		foreach (int tips in new[] { 2, 3 })
		{
			GameManager.GetInstance().showSDPanel();
			adShowPanel panel = root.Find("ADPanel(Clone)").GetComponent<adShowPanel>();
			EngineHost.Tick();
			EngineHost.Click(panel.lookVedioBtn.gameObject);
			EngineHost.Run(1);
			Assert.Equal(tips, GameManager.GetInstance().getTipsCount());
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	// An ad network whose rewarded video the player skips.
	class SkippedAd : ADBase
	{
		public override bool AdRewardVideoReady() { return true; }
		/// <summary>
		/// Reports Skipped at once, inside the play call, before any frame passes.
		/// </summary>
		public override void PlayRewardedVideo() { BaseShowResult(ADShowResult.Skipped); }
	}

	[Fact]
	public void ASkippedRewardedVideoGivesNoRewardWhenALaterVideoFinishes()
	{
		Transform root = StartGame();
		ADManager ads = GetInstance<ADManager>.Instance();
		EngineHost.Tick();
		ads.adList.Insert(0, ads.gameObject.AddComponent<SkippedAd>());
		GameManager.GetInstance().showSDPanel();
		adShowPanel panel = root.Find("ADPanel(Clone)").GetComponent<adShowPanel>();
		EngineHost.Tick();

		// The skipped video comes first, then a normal video that runs to its end. No look must be
		// counted for that later result, and the panel must still exist.
		EngineHost.Click(panel.lookVedioBtn.gameObject);
		ads.PlayNorVideo();
		EngineHost.Run(1);
		Assert.Equal(0, PlayerPrefs.GetInt("cur_lookTimes", 0));
		Assert.True(panel != null);
	}
}
