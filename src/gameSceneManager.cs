/*
 * Runs one game scene. Awake sets the shared instance, loads the current scene panel through
 * PanelManager and shows any pending talk saved in PlayerPrefs. Start refills the inventory UI
 * from SQLManager and reopens a saved sub-panel. The class also keeps the list of item names that
 * mirrors uiManager's inventory, the selected item, and two string-keyed registries of scene
 * objects. Every panel load builds its path from GameManager.cur_level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class gameSceneManager : MonoBehaviour
{
	public Transform uiRoot;

	public Transform sceneRoot;

	public Transform txRoot;

	public Transform animRoot;

	public Transform talkRoot;

	public int cruLevel = 1;

	public List<string> itemList = new List<string>();

	/// <summary>
	/// Set in Awake, so other scripts can use it only after this component has woken; a later
	/// instance overwrites it.
	/// </summary>
	public static gameSceneManager instance = null;

	[SerializeField]
	public GameObject UIPanel;

	private GameObject seleOBJ;

	private GameObject itemShowPanel;

	private string nowTX = string.Empty;

	public Dictionary<string, GameObject> GlobalOBJ = new Dictionary<string, GameObject>();

	public Dictionary<string, GameObject> GlobalOP = new Dictionary<string, GameObject>();

	private void Awake()
	{
		instance = this;
		// For level 122 no scene panel is loaded here and loadOver is not called.
		if (GameManager.cur_level != 122)
		{
			// The panel name is "scene" plus the current scene value; for example, scene 3 gives
			// "scene3", loaded from "game<level>/scene/".
			string panelName = "scene" + GameManager.GetInstance().GetCurScene();
			nowTX = GameManager.GetInstance().GetCurSceneTX();
			showPanel(panelName);
			GameManager.GetInstance().loadOver();
		}
		// A talk id saved under deadToLiveTalkId is shown once, then the key is deleted so it does
		// not play again; 0 means there is none.
		int talkId = PlayerPrefs.GetInt("deadToLiveTalkId", 0);
		if (talkId != 0)
		{
			GameManager.GetInstance().showTalk(string.Empty + talkId, null, "Canvas_talk/Root", false);
			PlayerPrefs.DeleteKey("deadToLiveTalkId");
		}
	}

	private void Start()
	{
		// Empty strings in the stored inventory are skipped; every other entry is handed to the UI
		// and to itemList in stored order.
		ArrayList inventory = SQLManager.GetInstance().GetInventory();
		for (int i = 0; i < inventory.Count; i++)
		{
			if ((string)inventory[i] != string.Empty)
			{
				itemList.Add((string)inventory[i]);
				uiManager.instance.initAddItem((string)inventory[i]);
			}
		}
		// nowTX holds a saved sub-panel name; empty names and names containing "scene" are ignored
		// because the base scene panel is already open. Event panels open without hiding the
		// previous panel and are recorded in uiManager.allShowObj; other panels hide the previous
		// one and are not auto-destroyed.
		if (!nowTX.Contains("scene") && nowTX != string.Empty)
		{
			if (nowTX.Contains("Event"))
			{
				GameObject panel = showPanel(nowTX, false);
				uiManager.instance.allShowObj[nowTX] = panel;
			}
			else
			{
				showPanel(nowTX, true, false);
			}
		}
	}

	/// <summary>
	/// Waits one second before starting the main music track.
	/// </summary>
	private IEnumerator playMainMusic()
	{
		yield return new WaitForSeconds(1f);
		audioManager.GetInstance().PlayMainMuisc("music/mainMusic");
	}

	/// <summary>
	/// Adds the object under keyName; a duplicate key overwrites the old entry and prints a notice.
	/// </summary>
	public void registerGlobalOBJ(string keyName, GameObject obj)
	{
		if (GlobalOBJ.ContainsKey(keyName))
		{
			print("已经存在相同KEY,已经替换");
			GlobalOBJ[keyName] = obj;
		}
		else
		{
			GlobalOBJ.Add(keyName, obj);
		}
	}

	/// <summary>
	/// Returns null for unknown keys and also for keys whose object has been destroyed, since
	/// Unity's != null check fails for destroyed objects.
	/// </summary>
	public GameObject FindGlobalOBJ(string keyName)
	{
		if (GlobalOBJ.ContainsKey(keyName) && GlobalOBJ[keyName] != null)
		{
			return GlobalOBJ[keyName];
		}
		return null;
	}

	/// <summary>
	/// Same replace-on-duplicate rule as registerGlobalOBJ, but for the separate GlobalOP
	/// dictionary.
	/// </summary>
	public void registerGlobalOP(string keyName, GameObject obj)
	{
		if (GlobalOP.ContainsKey(keyName))
		{
			print("已经存在相同KEY,已经替换");
			GlobalOP[keyName] = obj;
		}
		else
		{
			GlobalOP.Add(keyName, obj);
		}
	}

	public GameObject FindGlobalOP(string keyName)
	{
		if (GlobalOP.ContainsKey(keyName) && GlobalOP[keyName] != null)
		{
			return GlobalOP[keyName];
		}
		return null;
	}

	/// <summary>
	/// Tells GameManager the scene is being left and destroys the resource pool's object along with
	/// it.
	/// </summary>
	private void OnDestroy()
	{
		GameManager.GetInstance().levelGameScene();
		Destroy(resoursesPool.GetInstance().gameObject);
	}

	/// <summary>
	/// Plays the pickup sound, then appends the name to itemList and the UI; duplicate names are
	/// kept as separate entries.
	/// </summary>
	public void getItem(string name)
	{
		audioManager.GetInstance().PlaySoundEffect("music/getItem");
		itemList.Add(name);
		uiManager.instance.addItem(name);
	}

	/// <summary>
	/// Same as getItem(name) but without the sound; the noSound value itself is never read.
	/// </summary>
	public void getItem(string name, bool noSound)
	{
		itemList.Add(name);
		uiManager.instance.addItem(name);
	}

	/// <summary>
	/// Without a uiManager instance nothing is added. uiManager.GetItem hands the name back through
	/// getItem(name), which lists it once, so the list and the UI stay in step.
	/// </summary>
	public void getItem(Transform item, string itemName, int useTimes = 1)
	{
		if (!uiManager.instance)
		{
			print("请初始化uiManager！");
		}
		else
		{
			uiManager.instance.GetItem(item, itemName, useTimes);
		}
	}

	/// <summary>
	/// Loads the named panel from "game&lt;cur_level&gt;/scene/"; heidLastPanel and aotodestory are
	/// passed straight to PanelManager.Load.
	/// </summary>
	public GameObject showPanel(string panelName, bool heidLastPanel = true, bool aotodestory = true)
	{
		return (GameObject)PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", panelName, heidLastPanel, aotodestory);
	}

	public void lastPanel(bool showInit = false, bool dele = false)
	{
		PanelManager.GetInstance().lastPanel(showInit, dele);
	}

	public void heidPanel(bool dele = false)
	{
		PanelManager.GetInstance().heidPanel(dele);
	}

	public GameObject GetSelectOBJ()
	{
		return seleOBJ;
	}

	/// <summary>
	/// Acts only when an item is selected.
	/// </summary>
	public void onMagnifierClick()
	{
		if (seleOBJ != null)
		{
			lookItem();
		}
	}

	/// <summary>
	/// The item view panel is created once and reused; on first creation showItem is sent twice,
	/// once after loading and again in the second check.
	/// </summary>
	private void lookItem()
	{
		if (itemShowPanel == null)
		{
			itemShowPanel = showPanel("itemShow");
			itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
		}
		if (itemShowPanel != null)
		{
			itemShowPanel.gameObject.SendMessage("showItem", seleOBJ.name);
		}
	}

	/// <summary>
	/// Clears the selection first. The name leaves itemList only when the stored count is exactly
	/// 1, so stacked items stay listed; the UI removal always happens.
	/// </summary>
	public void useItem(string name, bool voide = true)
	{
		if (voide)
		{
			audioManager.GetInstance().PlaySoundEffect("music/useItem");
		}
		onSelectItem(null);
		if (SQLManager.GetInstance().GetItemCount(name) == 1)
		{
			itemList.Remove(name);
		}
		uiManager.instance.deleItem(name);
	}

	public void onSelectItem(GameObject go)
	{
		seleOBJ = go;
	}

	/// <summary>
	/// Removes one occurrence of each input, adds the result, then has the UI rebuild from the
	/// list.
	/// </summary>
	public void composeItem(string item1, string item2, string finallyItem)
	{
		itemList.Add(finallyItem);
		itemList.Remove(item1);
		itemList.Remove(item2);
		uiManager.instance.updataItemList();
	}

	/// <summary>
	/// Has the UI clear the highlight for the current selection before the reference is dropped.
	/// </summary>
	public void ClearselectItem()
	{
		uiManager.instance.clearSeleObj(seleOBJ);
		onSelectItem(null);
	}
}
