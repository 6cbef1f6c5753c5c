/*
 * The choice panel (Prefabs/public/selePanel). showTalk shows the options that SelectionManager
 * offers for the ID on the buttons option1 to option4 and hides the rest. A click saves the pick,
 * closes the panel, calls back with the option's place (1 for the first) and starts the talk that
 * the option leads to.
 */
using UnityEngine;
using UnityEngine.UI;

public class readSeleInfoPanel : MonoBehaviour
{
	public delegate void seleOverCallback(int index);

	public void showTalk(string id, seleOverCallback cb)
	{
		SelectionManager.Selection selection = SelectionManager.Instance.GetSelection(id);
		var textList = selection.SelectionTextList;
		for (int i = 0; i < 4; i++)
		{
			Transform option = transform.Find("option" + (i + 1));
			option.gameObject.SetActive(i < textList.Count);
			if (i < textList.Count)
			{
				string text = textList[i];
				int index = i + 1;
				option.Find("Text").GetComponent<Text>().text = text;
				option.GetComponent<Button>().onClick.AddListener(() =>
				{
					TalkManager.Talk talk = selection.AfterSelectionAndGetTalk(text);
					Destroy(gameObject);
					if (cb != null)
					{
						cb(index);
					}
					if (talk != null)
					{
						GameManager.GetInstance().showTalk(talk.ID);
					}
				});
			}
		}
	}
}
