/*
 * Stand-in for the Unity Ads network adapter that ADManager lists as "UnityAd" (the ad SDK is not
 * here). Compiled into the game's assembly, as it derives from the game's ADBase. It is ready
 * whenever no video is playing; asked to play, it reports ADShowResult.Finished through
 * BaseShowResult on the next frame.
 */
using System.Collections;
using UnityEngine;

public class UnityAd : ADBase
{
	private bool isPlaying;

	public override bool AdIsReady()
	{
		return !isPlaying;
	}

	public override bool AdInterstitialReady()
	{
		return !isPlaying;
	}

	public override bool AdRewardVideoReady()
	{
		return !isPlaying;
	}

	public override bool AdNorVideoReady()
	{
		return !isPlaying;
	}

	public override void PlayRewardedVideo()
	{
		StartCoroutine(play());
	}

	public override void PlayNorVideo()
	{
		StartCoroutine(play());
	}

	IEnumerator play()
	{
		isPlaying = true;
		yield return null;
		isPlaying = false;
		BaseShowResult(ADShowResult.Finished);
	}
}
