/*
 * Shows one hint page at a time for the current level: an image from Resources
 * "help/<level>/<page>" plus text from readTipData. On start it opens the first page GameManager
 * has not marked as finished. A page is shown only if all hints are unlocked, the page is
 * unlocked, or one hint credit can be spent; otherwise the store opens. If the first page cannot
 * be shown, the panel destroys itself and opens the first-pay panel or the store. The on-screen
 * credit count follows GameManager's tip events until the panel is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class helpPanel : MonoBehaviour
{
	public static helpPanel instance;

	public Transform item1;

	public Transform return_btn;

	public Transform lastBtn;

	public Transform next_btn;

	public Transform jdRoot;

	public Transform root;

	/// <summary>
	/// cur_page, cur_level and maxPag are static, so they keep their values across panel instances.
	/// </summary>
	private static int cur_page;

	private static int cur_level;

	private static int maxPag;

	private Text pageInfoText;

	public Text myGold;

	public Text text1;

	public Transform FreeGoldBtn;

	/// <summary>
	/// Marks the page as finished in hasOverPage at index page - 1, so page must be at least 1, and
	/// saves the flag under PageOpOver&lt;level&gt;_&lt;page&gt;.
	/// </summary>
	public static void changeCurPage(int page)
	{
		initMaxPage();
		GameManager.GetInstance().hasOverPage[page - 1] = true;
		print("PageOpOver" + GameManager.cur_level + "_" + page);
		PlayerPrefs.SetInt("PageOpOver" + GameManager.cur_level + "_" + page, 1);
	}

	public static int GetCurPage()
	{
		return PlayerPrefs.GetInt("new_showPage" + GameManager.cur_level, 1);
	}

	/// <summary>
	/// 0 means the page count is not yet loaded; once it is set, later calls for the level of the
	/// last opened panel return early, and Start loads it again for the panel's level.
	/// </summary>
	private static void initMaxPage()
	{
		if (maxPag != 0 && cur_level == GameManager.cur_level)
		{
			return;
		}
		maxPag = GameManager.GetInstance().setHelpMaxPage(GameManager.cur_level);
		GameManager.GetInstance().setHaveOverPage();
	}

	private void Start()
	{
		instance = this;
		// These children are found by path, so renaming them in the prefab breaks Start.
		text1 = transform.Find("root/myGold/Image/myGold (1)").GetComponent<Text>();
		text1.text = otherInfo.getInfo(334);
		pageInfoText = transform.Find("root/infoText").GetComponent<Text>();
		EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(lastBtn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(next_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(FreeGoldBtn.gameObject, gameObject, "Click", "onClick");
		cur_level = GameManager.cur_level;
		maxPag = 0;
		initMaxPage();
		// Picks the first unfinished page; for example, flags [true, true, false] give page 3. If
		// every page is finished, page 1 is shown.
		cur_page = 1;
		for (int i = 0; i < GameManager.GetInstance().hasOverPage.Count; i++)
		{
			if (!GameManager.GetInstance().hasOverPage[i])
			{
				cur_page = i + 1;
				break;
			}
		}
		// Opening the first page can spend a hint credit here.
		if (!showPage(cur_page))
		{
			Destroy(gameObject);
			if (PlayerPrefs.GetInt("firstPay", 0) == 0)
			{
				PanelManager.GetInstance().LoadOther("Prefabs/public/FirstPayPanel", uiManager.instance.transform);
			}
			else
			{
				GameManager.GetInstance().showStore();
			}
		}
		// Subscribes so the count refreshes when tips change; OnDestroy removes the subscription.
		GameManager.GetInstance().AddEvent_tip(upDataGoldShow);
		upDataGoldShow();
		// Page 1 hides the previous button, and the last page hides the next button.
		if (cur_page <= 1)
		{
			lastBtn.gameObject.SetActive(false);
			next_btn.gameObject.SetActive(cur_page < maxPag);
		}
		else if (cur_page >= maxPag)
		{
			lastBtn.gameObject.SetActive(true);
			next_btn.gameObject.SetActive(false);
		}
		else
		{
			lastBtn.gameObject.SetActive(true);
			next_btn.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Clears the UI-shown flag and unsubscribes from tip events.
	/// </summary>
	private void OnDestroy()
	{
		PanelManager.isUiShow = false;
		GameManager.GetInstance().DeleEvent_tip(upDataGoldShow);
	}

	public void upDataGoldShow()
	{
		myGold.text = string.Empty + GameManager.GetInstance().getTipsCount();
	}

	/// <summary>
	/// Receives clicks from the four buttons wired in Start through EventInterface.
	/// </summary>
	public void Click(GameObject go)
	{
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		Transform tr = go.transform;
		if (tr == return_btn)
		{
			Destroy(gameObject);
		}
		else if (tr == FreeGoldBtn)
		{
			GameManager.GetInstance().showSDPanel();
		}
		else if (tr == lastBtn)
		{
			// cur_page moves only when the page could be shown; on failure the store has already
			// opened.
			if (showPage(cur_page - 1))
			{
				cur_page--;
				next_btn.gameObject.SetActive(true);
			}
			if (cur_page <= 1)
			{
				cur_page = 1;
				initPage(cur_level, cur_page);
				lastBtn.gameObject.SetActive(false);
			}
			else
			{
				initPage(cur_level, cur_page);
			}
		}
		else if (tr == next_btn)
		{
			if (showPage(cur_page + 1))
			{
				cur_page++;
				lastBtn.gameObject.SetActive(true);
			}
			// Clamps to the last page and hides the next button.
			if (cur_page >= maxPag)
			{
				cur_page = maxPag;
				next_btn.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Spends one credit, saves the unlock under Tips&lt;page&gt;_&lt;level&gt; and notifies
	/// GameManager through SetbuyPageCount.
	/// </summary>
	private bool buyPage(int page)
	{
		if (GameManager.GetInstance().getTipsCount() >= 1)
		{
			GameManager.GetInstance().ChangeTipsCount(-1);
			PlayerPrefs.SetInt("Tips" + page + "_" + cur_level, 1);
			GameManager.GetInstance().SetbuyPageCount();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks in order: whole-game unlock, then page or whole-level unlock, then purchase; only the
	/// last step costs a credit.
	/// </summary>
	private bool showPage(int page)
	{
		if (GameManager.GetInstance().GetAllTip_allGame())
		{
			initPage(cur_level, page);
			return true;
		}
		if (GameManager.GetInstance().GetLevelTips(cur_level, page) || GameManager.GetInstance().GetAllTips(cur_level))
		{
			initPage(cur_level, page);
			return true;
		}
		if (buyPage(page))
		{
			initPage(cur_level, page);
			return true;
		}
		GameManager.GetInstance().showStore();
		return false;
	}

	/// <summary>
	/// Sets the counter first, for example "3/12". If the sprite is missing it returns, leaving the
	/// previous image and text on screen; literal backslash-n sequences in hint text become real
	/// line breaks.
	/// </summary>
	private void initPage(int level, int page)
	{
		jdRoot.GetChild(0).GetComponent<Text>().text = page + "/" + maxPag;
		Sprite sprite = Resources.Load("help/" + level + "/" + page, typeof(Sprite)) as Sprite;
		if (sprite == null)
		{
			print("没有找到资源");
			return;
		}
		item1.GetComponent<Image>().sprite = sprite;
		item1.gameObject.SetActive(true);
		pageInfoText.text = readTipData.getInfo(level, page).Replace("\\n", "\n");
	}
}
