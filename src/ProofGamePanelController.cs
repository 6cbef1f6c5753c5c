/*
 * The proof panel (Prefabs/public/ProofPanel): the player presents one of the items in the bag to a
 * character, on the buttons item1, item2 ... Presenting an item plays the proof talk
 * "<character>_<item>"; when the checkpoint checkPointID is all clear after it, the proof passes,
 * otherwise one of maxChance chances is spent. The callback is told whether the proof passed once
 * it passes or the chances run out, and the panel closes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ProofGamePanelController : MonoBehaviour
{
	public delegate void Callback(bool isPass);

	public Text characterText;

	private string character;
	private int chance;
	private int checkPointID;
	private Callback callback;

	public void StartProof(int level, int maxChance, string character, int checkPointID, Callback cb)
	{
		this.character = character;
		chance = maxChance;
		this.checkPointID = checkPointID;
		callback = cb;
		characterText.text = character;
		ArrayList inventory = SQLManager.GetInstance().GetInventory();
		for (int i = 0; i < inventory.Count; i++)
		{
			string itemName = (string)inventory[i];
			Transform item = transform.Find("item" + (i + 1));
			item.GetComponent<Image>().sprite = Resources.Load<Sprite>("item" + level + "/" + itemName);
			item.GetComponent<Button>().onClick.AddListener(() =>
			{
				GameManager.GetInstance().showTalk(character + "_" + itemName, check, "Canvas_talk/Root", true);
			});
		}
	}

	private void check()
	{
		chance--;
		if (CheckpointManager.Instance.GetCheckpoint(checkPointID).IsAllClear || chance <= 0)
		{
			Destroy(gameObject);
			if (callback != null)
			{
				callback(CheckpointManager.Instance.GetCheckpoint(checkPointID).IsAllClear);
			}
		}
	}
}
