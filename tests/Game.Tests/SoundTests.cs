/*
 * Tests the volume sliders and the background track on the music object's two AudioSources, the
 * main track at index 0 and effects at index 1. The sliders must set each source and save
 * mainVolume and effectVolume. A track set through changeBGAudio must stay playing after going
 * home.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : GameTest
{
	// audioManager's two sources on the music object: the main track first, then the effects.
	static AudioSource[] Sources()
	{
		return EngineHost.Find("music").GetComponents<AudioSource>();
	}

	[Fact]
	public void TheSlidersSetTheMusicAndEffectVolumes()
	{
		Program.Start();
		EngineHost.Run(1.5f);

		EngineHost.Click(EngineHost.Find("homePanel/root/voice_btn"));
		GameObject panel = EngineHost.Find("homePanel/voicePanel(Clone)");
		// Setting Slider.value raises its change event, which must set the source volume and save
		// the pref.
		panel.transform.Find("root/mainVoice").GetComponent<Slider>().value = 0.25f;
		panel.transform.Find("root/effectVoice").GetComponent<Slider>().value = 0.5f;

		Assert.Equal(0.25f, Sources()[0].volume);
		Assert.Equal(0.5f, Sources()[1].volume);
		// The default of 1f makes a missing pref fail the assert.
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("mainVolume", 1f));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("effectVolume", 1f));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ANewMainTrackPlaysAndIsPlayedAgainOnTheNextVisitHome()
	{
		Program.Start();
		EngineHost.Run(1.5f);
		Assert.Equal("syyy", Sources()[0].clip.name);

		GameObject trackChange = EngineHost.Place("trackChange");
		trackChange.SetActive(false);
		// changeMusicPath is set while the object is inactive, so changeBGAudio sees it when it
		// starts.
		trackChange.AddComponent<changeBGAudio>().changeMusicPath = "s2";
		trackChange.SetActive(true);
		EngineHost.Tick();
		Assert.Equal("s2", Sources()[0].clip.name);

		GameManager.GetInstance().goHome();
		EngineHost.Run(1.5f);
		Assert.Equal("s2", Sources()[0].clip.name);
		Assert.True(Sources()[0].isPlaying);
	}
}
