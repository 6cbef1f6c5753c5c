/*
 * The tip panel (Prefabs/public/tipPanel): shows the GameTIshi tip for the ID in tipText and closes
 * itself after two seconds; a new tip while it is open starts the two seconds again.
 */
using UnityEngine;
using UnityEngine.UI;

public class showTipPanel : MonoBehaviour
{
	public Text tipText;

	public void showTalk(int id)
	{
		tipText.text = GameTIshi.getInfo(id);
		CancelInvoke("close");
		Invoke("close", 2f);
	}

	private void close()
	{
		Destroy(gameObject);
	}
}
