/*
 * The notice shown before an interstitial video (ADManager.showTip loads it). showTip keeps the
 * callback and, after a short pause, closes the notice and calls it, which plays the video.
 * close() takes the notice down without calling back, as buying remove_ad does.
 */
using System;
using System.Collections;
using UnityEngine;

public class NowShowADPanel : MonoBehaviour
{
	public static NowShowADPanel instance;

	private Action callback;

	void Awake()
	{
		instance = this;
	}

	public void showTip(Action cb)
	{
		callback = cb;
		StartCoroutine(showOver());
	}

	IEnumerator showOver()
	{
		yield return new WaitForSeconds(2);
		close();
		if (callback != null)
		{
			callback();
		}
	}

	public void close()
	{
		instance = null;
		Destroy(gameObject);
	}
}
