/*
 * The message box (Prefabs/public/messageBox): a title and a message. okBtn closes it and runs the
 * callback; closeBtn only closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class messageShow : MonoBehaviour
{
	public Text tatilText;
	public Text messageText;
	public Button okBtn;
	public Button closeBtn;

	public void showMessage(string tatil, string message, Action cb)
	{
		tatilText.text = tatil;
		messageText.text = message;
		okBtn.onClick.AddListener(() =>
		{
			Destroy(gameObject);
			if (cb != null)
			{
				cb();
			}
		});
		closeBtn.onClick.AddListener(() => Destroy(gameObject));
	}
}
