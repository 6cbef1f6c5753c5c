/*
 * Base for ad providers: every readiness query returns false and the show and play methods do
 * nothing until a subclass overrides them.
 */
using UnityEngine;

public class ADBase : MonoBehaviour {
	public ADBase ()
	{
	}
	public string GetSDKName ()
	{
		return gameObject.name;        
	}
	public void Start ()
	{
	}
	#region Interface
	public virtual bool AdIsReady()
	{
		return false;
	}
	public virtual bool AdInterstitialReady()
	{
		return false;
	}
	public virtual void ShowInterstitial()
	{

	}

	public virtual bool VideoIsReady()
	{
		return false;
	}

	public virtual bool AdRewardVideoReady()
	{
		return false;
	}

	public virtual bool AdNorVideoReady()
	{
		return false;
	}

	public virtual void PlayRewardedVideo()
	{
	}

	public virtual void PlayNorVideo()
	{
	}
	#endregion
	/// <summary>
	/// Subclasses report a show outcome here, and it is passed to the shared ADManager, which is
	/// created on first use.
	/// </summary>
	public void BaseShowResult (ADShowResult result)
	{
		GetInstance<ADManager>.Instance ().HandleShowResult (result);
	}
}
