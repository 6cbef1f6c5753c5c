/*
 * The proof panel (Prefabs/public/ProofPanel). StartProof sets up a proof round for a level and
 * checkpoint with a number of chances and the character being questioned.
 */
using UnityEngine;

public class ProofGamePanelController : MonoBehaviour
{
	public delegate void Callback(bool isPass);

	private int level;
	private int chance;
	private string character;
	private int checkPointID;
	private Callback callback;

	public void StartProof(int level, int maxChance, string character, int checkPointID, Callback cb)
	{
		this.level = level;
		chance = maxChance;
		this.character = character;
		this.checkPointID = checkPointID;
		callback = cb;
	}
}
