/*
 * Lets the player page back through hints already bought in the current level.
 * GameManager.buyPageCount lists the bought hint numbers in order, so page n shows hint
 * buyPageCount[n - 1]. Moving between pages never checks unlocks or spends anything. The current
 * page is stored in PlayerPrefs per level and restored on start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class helpPanel_buy : MonoBehaviour
{
	public static helpPanel_buy instance;

	public Transform item1;

	public Transform return_btn;

	public Transform lastBtn;

	public Transform next_btn;

	public Transform jdRoot;

	public Transform root;

	private static int cur_page;

	private static int cur_level;

	private static int maxPag;

	private Text pageInfoText;

	public Transform FreeGoldBtn;

	private void changeCurPage(int page)
	{
		PlayerPrefs.SetInt("new_showPage_buy" + GameManager.cur_level, page);
	}

	private int GetCurPage()
	{
		return PlayerPrefs.GetInt("new_showPage_buy" + GameManager.cur_level, 1);
	}

	/// <summary>
	/// The page count equals the number of bought hints and is read again each time the panel
	/// starts.
	/// </summary>
	private static void initMaxPage()
	{
		maxPag = GameManager.GetInstance().buyPageCount.Count;
	}

	private void Start()
	{
		instance = this;
		// Restores the saved page, defaulting to 1.
		cur_page = GetCurPage();
		cur_level = GameManager.cur_level;
		pageInfoText = transform.Find("root/infoText").GetComponent<Text>();
		EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(lastBtn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(next_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(FreeGoldBtn.gameObject, gameObject, "Click", "onClick");
		initMaxPage();
		showPage(cur_page);
		if (cur_page <= 1)
		{
			lastBtn.gameObject.SetActive(false);
			next_btn.gameObject.SetActive(true);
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
		// With a single bought hint, both arrows are hidden.
		if (maxPag == 1)
		{
			lastBtn.gameObject.SetActive(false);
			next_btn.gameObject.SetActive(false);
		}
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
			// showPage always returns true here, so the step is always taken and saved.
			if (showPage(cur_page - 1))
			{
				cur_page--;
				changeCurPage(cur_page);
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
				changeCurPage(cur_page);
				lastBtn.gameObject.SetActive(true);
			}
			// Clamps to the last bought hint and hides the next button.
			if (cur_page >= maxPag)
			{
				cur_page = maxPag;
				next_btn.gameObject.SetActive(false);
			}
		}
	}

	private bool showPage(int page)
	{
		initPage(cur_level, page);
		return true;
	}

	/// <summary>
	/// Maps the position to a bought hint number; for example, buyPageCount [4, 9] with page 2
	/// loads "help/&lt;level&gt;/9" and the text for hint 9.
	/// </summary>
	private void initPage(int level, int page)
	{
		jdRoot.GetChild(0).GetComponent<Text>().text = page + "/" + maxPag;
		int hint = GameManager.GetInstance().buyPageCount[page - 1];
		Sprite sprite = Resources.Load("help/" + level + "/" + hint, typeof(Sprite)) as Sprite;
		if (sprite == null)
		{
			print("没有找到资源");
			return;
		}
		item1.GetComponent<Image>().sprite = sprite;
		item1.gameObject.SetActive(true);
		pageInfoText.text = readTipData.getInfo(level, hint).Replace("\\n", "\n");
	}
}
