/*
 * Level data kept outside the scenes. deleLevelData wipes one level's progress (its PlayerPrefs
 * keys, its SQL data and its checkpoints); GetAllDontDestoryInventory gives the saved inventory
 * as a comma-separated list.
 */
using UnityEngine;

public class GameInfoDataManager
{
	private static GameInfoDataManager instance;

	public static GameInfoDataManager GetInstance()
	{
		if (instance == null)
		{
			instance = new GameInfoDataManager();
		}
		return instance;
	}

	public void deleLevelData(int level)
	{
		PlayerPrefs.DeleteKey("curScene_" + level);
		PlayerPrefs.DeleteKey("curSceneTX_" + level);
		PlayerPrefs.DeleteKey("isPassLevel" + level);
		PlayerPrefs.DeleteKey("new_showPage" + level);
		for (int j = 0; j < 200; j++)
		{
			PlayerPrefs.DeleteKey("PageOpOver" + level + "_" + j);
		}
		SQLManager.GetInstance().DeleAllData(level);
		CheckpointManager.Instance.DeleteLevelCheckpoint(level);
	}

	public string GetAllDontDestoryInventory()
	{
		return string.Join(",", (string[])SQLManager.GetInstance().GetInventory().ToArray(typeof(string)));
	}
}
