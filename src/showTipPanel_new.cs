/*
 * The timed tip panel (Prefabs/public/tipPanel_new): shows the GameTIshi tip for the ID in tipText
 * for showTime seconds, then closes itself and runs the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class showTipPanel_new : MonoBehaviour
{
	public delegate void OverCallback();

	public Text tipText;

	private OverCallback overCallback;

	public void showTalk(int id, float showTime, OverCallback cb)
	{
		tipText.text = GameTIshi.getInfo(id);
		overCallback = cb;
		CancelInvoke("close");
		Invoke("close", showTime);
	}

	private void close()
	{
		Destroy(gameObject);
		if (overCallback != null)
		{
			overCallback();
		}
	}
}
