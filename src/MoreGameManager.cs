/*
 * Downloads the more-games config from GameManager.MoreGameURL. DownLoadConfig fetches it with WWW
 * and calls back with true when it came, false on a request error. The single instance is made on
 * first use and kept across scene loads.
 */
using System.Collections;
using UnityEngine;

public class MoreGameManager : MonoBehaviour
{
	static MoreGameManager Instance;

	public delegate void ConfigCallback(bool isOk);

	public static MoreGameManager GetInstance()
	{
		if (Instance == null)
		{
			GameObject instObj = new GameObject();
			instObj.name = "MoreGameManager";
			Instance = instObj.AddComponent(typeof(MoreGameManager)) as MoreGameManager;
			DontDestroyOnLoad(instObj);
		}
		return Instance;
	}

	public void DownLoadConfig(ConfigCallback cb)
	{
		StartCoroutine(UploadConfig(cb));
	}

	IEnumerator UploadConfig(ConfigCallback cb)
	{
		WWW www = new WWW(GameManager.MoreGameURL);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			print(www.error);
			cb(false);
		}
		else
		{
			cb(true);
		}
		www.Dispose();
	}
}
