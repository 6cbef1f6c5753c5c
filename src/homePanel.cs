/*
 * Drives the home menu. Start finds most buttons by path, sends every click to Click, and starts
 * the more-games and remote config downloads unless GameManager.isChinaAPP is set. It also shows
 * the store buttons when the store is ready and plays the saved main music. Click compares the
 * clicked transform with each field to open panels, start play, show the store, restore purchases
 * or open pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class homePanel : MonoBehaviour
{
	public static homePanel instance = null;
	public Transform start_btn;
	public Transform removeAd_btn;
	public Transform reBuy_btn;
	public Transform MoreGame_btn;
	public Transform dianZan_btn;
	public Transform root;
	public Transform voice_btn;
	public Transform about_btn;
	public Transform shop_Btn;
	public Transform jieshao_btn;
	public Transform addGold_btn;
	public Transform DS_btn;
	public Transform reData_btn;
	public Transform feaceBook_btn;
	public Transform wb_btn;
	public Transform shareBtn;
	public Text text1;
	public Text text2;
	public Text goldText;
	public static bool isOpen = false;

	void Start()
	{
		
		// This runs on every home load, so the ads key is always 1 once the menu opens.
		PlayerPrefs.SetInt ("ads", 1);
		instance = this;
		ad_SQL.GetInstance ();
		PanelManager.GetInstance();
		// These lookups replace any inspector values for the same fields, so the paths must exist
		// or the registrations below throw.
		voice_btn = transform.Find("root/voice_btn");
		shop_Btn = transform.Find("root/Store_btn");
		jieshao_btn = transform.Find("root/about_btn");
		addGold_btn = transform.Find("root/Gold/add");
		goldText = transform.Find("root/Gold/Text").GetComponent<Text> ();
		about_btn = transform.Find("root/about_btn");
		DS_btn = transform.Find("root/sport_btn");
		reData_btn = transform.Find("root/reData_btn");
		feaceBook_btn = transform.Find("root/feaceBook_btn");
		shareBtn = transform.Find("root/share_btn");
		wb_btn = transform.Find("root/wb_btn");
		DS_btn.Find("Text").GetComponent<Text> ().text = otherInfo.getInfo (24);
		// Each registration names Click as the handler, so Click receives the button's GameObject
		// and tells the buttons apart by transform.
		EventInterface.AddOnEvent(reData_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(start_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(removeAd_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(reBuy_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(MoreGame_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(dianZan_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(voice_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(shop_Btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(jieshao_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(addGold_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(about_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(DS_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(feaceBook_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(wb_btn.gameObject, gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(shareBtn.gameObject, gameObject, "Click", "onClick");
		if (!GameManager.isChinaAPP) {
			MoreGameManager.GetInstance().DownLoadConfig (callbc);
			StartCoroutine(UploadConfig());
		}
		// If the store is already initialized, its buttons are shown now instead of waiting for
		// storeIsInitOk to be called.
		if (GameManager.storeInitOk) {
			storeIsInitOk ();
		}
		// Chinese system languages keep the label set in the scene, and all other languages get an
		// English restore label.
		switch (Application.systemLanguage) {
		case SystemLanguage.ChineseSimplified :
		case SystemLanguage.Chinese :
		case SystemLanguage.ChineseTraditional :
			
			
			break;
		default:

			text1.text = "Restore purchase";
			break;
		}
		StartCoroutine (playMainMusic ());
		upDataGold ();
	}
	public void upDataGold(){
		goldText.text = GameManager.GetInstance ().getGoldCount () + string.Empty;
	}
	/// <summary>
	/// Splits the saved comma-separated item list and adds each non-empty entry through uiManager,
	/// so "a,,b," adds only a and b.
	/// </summary>
	private void initInventory()
	{
		//存储上次游戏场景中物品数据 ** 线索+虚拟金币
		string items = GameInfoDataManager.GetInstance().GetAllDontDestoryInventory();
		print (items);
		//解析添加物品列表
		string[] arr = items.Split(',');
		for(int i=0;i<arr.Length;i++)
		{
			if(arr[i]!=string.Empty)//根据字符串字符来判断道具为真
			{
				uiManager.instance.initAddItem(arr[i]);			//添加道具
			}
		}
	}
	/// <summary>
	/// Waits one second, then plays the saved main music, or music/syyy when none is stored.
	/// </summary>
	IEnumerator playMainMusic(){
		yield return new WaitForSeconds(1);
		string music = PlayerPrefs.GetString ("MainMuisc", "music/syyy");
		audioManager.GetInstance().PlayMainMuisc(music);
	}
	public void show()
	{
		root.gameObject.SetActive(true);
	}
	public void hied(){
		root.gameObject.SetActive(false);
	}
	/// <summary>
	/// Does nothing when GameManager.是否是审核包 is set. Otherwise it shows the remove-ads button, and
	/// it shows the restore button on every platform except Android.
	/// </summary>
	public void storeIsInitOk(){
		if (GameManager.是否是审核包) {
			return;
		}
		removeAd_btn.gameObject.SetActive (true);
		if (Application.platform != RuntimePlatform.Android) {
			reBuy_btn.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Fetches the config entry for GameManager.GameID after a 0.1 second delay.
	/// </summary>
	IEnumerator UploadConfig()
	{
		yield return new WaitForSeconds(0.1f);
		WWW www = new WWW("http://config.example/getgameinfo.php?gameid="+GameManager.GameID);
		yield return www;
		// A request error clears isOpen, while a success sets it only when both flags are 1 and
		// otherwise leaves it unchanged.
		if (!string.IsNullOrEmpty(www.error))
		{
			print(www.error);
			isOpen = false;
		}
		else
		{
			print(www.text);
			cofigInfo details = cofigInfo.CreateFromJSON(www.text);
			print(details.state);
			print(details.comment);
			if (details.state == 1 && details.comment == 1) {
				isOpen = true;
			}
		}
		www.Dispose();
	}
	/// <summary>
	/// Loads the more-games panel under this panel only when the config download reports success.
	/// </summary>
	void callbc(bool isOk){
		if (isOk) {
			PanelManager.GetInstance ().LoadOther ("Prefabs/public/moreGamePanel", transform);
		}
	}
	void OnDestroy(){
	}
	public void Click(GameObject go)
	{
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		Transform tr = go.transform;
		// The first tap marks level 0 passed and loads level 1 directly, and later taps open the
		// level panel instead.
		if (tr == start_btn) {
			if (GameManager.GetPassLevel (0)) {
				PanelManager.GetInstance ().LoadOther ("home/LevelPanel", transform);

			} else {
				GameManager.SetPassLevel (0);
				GameManager.GetInstance ().loadLevel (1);
			}
		} else if (tr == removeAd_btn) {
			GameManager.GetInstance ().showStore ();

		} else if (tr == MoreGame_btn) {
			GameManager.GetInstance ().moGame ();
		} else if (tr == dianZan_btn) {
			GameManager.GetInstance ().goToPJ ();
		} else if (tr == reBuy_btn) {
			GameManager.payManager.Restore();
		} else if (tr == voice_btn) {
			PanelManager.GetInstance ().LoadOther ("Prefabs/public/voicePanel", transform);
		} else if (tr == about_btn) {
			PanelManager.GetInstance ().LoadOther ("Prefabs/public/aboutPanel", transform);
		} else if (tr == shop_Btn || tr == addGold_btn) {
			PanelManager.GetInstance ().LoadOther ("Prefabs/public/shopPanel", transform);
		} else if (tr == jieshao_btn) {
			PlayerPrefs.DeleteAll ();
		} else if (tr == DS_btn) {
			PanelManager.GetInstance ().LoadOther("Prefabs/public/DSPanel", transform);
			
		} else if (tr == reData_btn) {
			PanelManager.GetInstance ().LoadOther("Prefabs/public/reData", transform);

		} else if (tr == feaceBook_btn) {
			Application.OpenURL ("https://www.facebook.com/examplegamestudio/");
		} else if (tr == wb_btn) {
			GameManager.GetInstance ().goToWB();
		} else if (tr == shareBtn) {
			PanelManager.GetInstance ().LoadOther ("Prefabs/public/sharePanel", transform);
		}
	}


}
/// <summary>
/// JSON shape of the remote config: JsonUtility fills state and comment from fields of the same
/// name and leaves missing ones at 0.
/// </summary>
public class cofigInfo {
	public int state;
	public int comment;
	
	public static cofigInfo CreateFromJSON (string jsonString)
	{
		return JsonUtility.FromJson<cofigInfo>(jsonString);
	}
}
