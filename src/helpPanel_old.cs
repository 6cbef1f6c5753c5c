/*
 * Shows paged hints for the current level, paid with gold instead of hint credits, and keeps the
 * current page in PlayerPrefs under new_showPage<level>. The page count is set only for levels 1
 * and 2, at 90 and 108; other levels leave it at 0. The panel marks the UI as shown while open,
 * displays the gold total, and follows GameManager's gold events until destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class helpPanel_old : MonoBehaviour
{
	public static helpPanel_old instance;

	public Transform item1;

	public Transform return_btn;

	public Transform lastBtn;

	public Transform next_btn;

	public Transform jdRoot;

	public Transform root;

	private int cur_page;

	private int cur_level;

	private int maxPag;

	private Text pageInfoText;

	public Text myGold;

	public Transform FreeGoldBtn;

	public static void changeCurPage(int page)
	{
	}

	private void Start()
	{
		PanelManager.isUiShow = true;
		instance = this;
		cur_page = PlayerPrefs.GetInt("new_showPage" + GameManager.cur_level, 1);
		pageInfoText = transform.Find("root/infoText").GetComponent<Text>();
		EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(lastBtn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(next_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(FreeGoldBtn.gameObject, gameObject, "Click", "onClick");
		cur_level = GameManager.cur_level;
		upDataGoldShow();
		// The page is drawn once, clamped to the 1..maxPag range below, then drawn again.
		if (cur_level == 1)
		{
			maxPag = 90;
		}
		if (cur_level == 2)
		{
			maxPag = 108;
		}
		initPage(cur_level, cur_page);
		// Page 1 hides the previous button, and the last page hides the next button.
		if (cur_page <= 1)
		{
			cur_page = 1;
			lastBtn.gameObject.SetActive(false);
			next_btn.gameObject.SetActive(true);
		}
		if (cur_page >= maxPag)
		{
			cur_page = maxPag;
			lastBtn.gameObject.SetActive(true);
			next_btn.gameObject.SetActive(false);
		}
		initPage(cur_level, cur_page);
		GameManager.GetInstance().AddEvent_gold(upDataGoldShow);
	}

	private void OnDestroy()
	{
		PanelManager.isUiShow = false;
		GameManager.GetInstance().DeleEvent_gold(upDataGoldShow);
	}

	/// <summary>
	/// Shows the current gold total; called on start and on every gold event.
	/// </summary>
	public void upDataGoldShow()
	{
		myGold.text = string.Empty + GameManager.GetInstance().getGoldCount();
	}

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
			// Moving back never checks unlocks or spends gold, and the new page is saved right
			// away.
			cur_page--;
			PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
			next_btn.gameObject.SetActive(true);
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
			// Moving forward goes through showPage, which may spend gold or open the store; the
			// page advances and is saved only on success.
			if (showPage(cur_page + 1))
			{
				cur_page++;
				PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
				lastBtn.gameObject.SetActive(true);
			}
			if (cur_page >= maxPag)
			{
				cur_page = maxPag;
				next_btn.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Needs at least 5 gold. On success it writes the reduced total to goldCount (for example, 12
	/// gold writes 7), passes that total to addGold and records the unlock under
	/// Tips&lt;page&gt;_&lt;level&gt;.
	/// </summary>
	private bool buyPage(int page)
	{
		if (GameManager.GetInstance().getGoldCount() >= 5)
		{
			int goldCount = GameManager.GetInstance().getGoldCount() - 5;
			PlayerPrefs.SetInt("goldCount", goldCount);
			GameManager.GetInstance().addGold(goldCount);
			PlayerPrefs.SetInt("Tips" + page + "_" + cur_level, 1);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks in order: whole-game unlock, then page or level unlock, then purchase; a failed
	/// purchase opens the store.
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
	/// The image comes from "help/&lt;level&gt;/&lt;page&gt;" and the text from readTipData, with
	/// escaped newlines turned into line breaks; a missing sprite leaves the previous page on
	/// screen.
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
