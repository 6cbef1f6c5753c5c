/*
 * Acts as the game's central singleton: it keeps almost all progress in PlayerPrefs (levels,
 * scenes, unlocks, gold, tips, bought help pages and one-off story events) and opens shared UI
 * panels by loading prefabs under named canvas roots. GetInstance creates the host object on
 * demand. Start counts launches, creates the ad and pay managers and keeps the object alive across
 * scene loads. Unless 是否是审核包 is set, Start also starts a connectivity timer, a remote config
 * download and an optional region prompt. Purchases show a waiting overlay and hand off to
 * PayManager, and result handlers such as Buyhelp, Failed and RestoreAds close it again. Gold, tip
 * and bought-page changes are broadcast through delegate fields that panels subscribe to with the
 * AddEvent_/DeleEvent_ pairs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Singleton slot, filled on first use by GetInstance.
	/// </summary>
	private static GameManager instance;
	/// <summary>
	/// These static panel references let later requests reuse an open panel instead of loading a
	/// duplicate. A destroyed Unity object compares equal to null, so once a panel is destroyed the
	/// next request loads a fresh one.
	/// </summary>
	public static GameObject helpPanelOBJ;
	public static GameObject waitingPanel;
	public static GameObject talkPanelOBJ;
	public static GameObject SelePanelOBJ;
	public static GameObject tipPanelOBJ;
	public static GameObject NoNetPanelOBJ;
	public static GameObject messageShowObj;
	public static bool storeInitOk = false;
	public static bool isDbug = false;
	public static Transform xiaoGameTR;
	/// <summary>
	/// Id of the interstitial ad timer; 0 means no timer is active. showNextAD compares against it
	/// to ignore callbacks from cancelled timers.
	/// </summary>
	private int TimerID = 0;
	static public string GameID = "627";
	static public string ADConfigURL = "http://203.0.113.10/ad_config/";//广告配置
	static public string MoreGameURL = "http://203.0.113.10/android_google_1/";
	/// <summary>
	/// UploadConfig appends "/" + GameID + ".txt" to this base, and on success it stores the
	/// response's second line in updata_apkURL.
	/// </summary>
	static public string updataURL = "http://203.0.113.10/android_updata/";
	static public string updata_apkURL = string.Empty;
	/// <summary>
	/// When true, goToPJ opens the web page instead of the store link, and Start skips the region
	/// prompt.
	/// </summary>
	static public bool isChinaAPP = true;
	/// <summary>
	/// In-memory level, kept apart from the persisted "curLevel" key. loadLevel updates both, while
	/// goHome and returnToHome set it to 122 without saving it.
	/// </summary>
	static public int cur_level = 4;
	static public int Max_level = 4;
	static public float sceneAnimTime = 0.6f;
	static public int cur_scene = 1;
	static public string xiaoGame = string.Empty;
	static public bool showGoToGameBtn = true;
	static public string wantGoToSceneName = string.Empty;
	/// <summary>
	/// Id of the connectivity-check timer; showNoNetPanel ignores callbacks whose id differs.
	/// </summary>
	private int NetTimeId = 0;

	/// <summary>
	/// When true, Start returns before any network or region checks, and loadOver skips the ad
	/// timer.
	/// </summary>
	public static bool 是否是审核包 = false;
	private GameObject UpdataSJ;

	public delegate void talkOverCallback();

	public GoldChangeCall goldChangeCall;
	public delegate void GoldChangeCall();

	public TipsCountChange tipsCountChange;
	public delegate void TipsCountChange();

	public BuyPageCountChange buyPageCountChange;
	public delegate void BuyPageCountChange();
	/**********************视频是否跳过*********************/
	public static bool playVideo = false;

	/// <summary>
	/// Creates a GameObject named "GameManager" and adds this component to it. Start then marks
	/// that object DontDestroyOnLoad, so the same instance survives scene changes.
	/// </summary>
	public static GameManager GetInstance()
	{
		if (instance == null)
		{
			GameObject tempGameObject = new GameObject();
			tempGameObject.name = "GameManager";
			instance = tempGameObject.AddComponent(typeof(GameManager)) as GameManager;
		}
		return instance;
	}
	private int showTime = 0;
	void Start () {
		// Persistent launch counter. It reaches 3 exactly once (1, 2, 3, 4…), so the rating prompt
		// appears on the third launch only.
		int startTimes = PlayerPrefs.GetInt("startTimes",0);
		startTimes++;
		PlayerPrefs.SetInt("startTimes",startTimes);
		if(startTimes == 3)
		{
			showMessage("提示","给个评价吧！",
				()=>{goToPJ();}
			);
		}

		GetInstance<ADManager>.Instance();
		// payManager is static and stays null until this Start runs, so BuyAD and the buy methods
		// depend on it having run.
		payManager = GetInstance<PayManager>.Instance();
		Application.targetFrameRate = 30;
		DontDestroyOnLoad(this.gameObject);

		// Everything after this return is network- or region-related and is skipped for 是否是审核包
		// builds.
		if(是否是审核包)
		{
			return;
		}
		// The timer id is kept so showNoNetPanel can tell its own callbacks apart from other
		// timers'.
		NetTimeId = timerManager.GetInstance().addTimer(2f,1f,showNoNetPanel);
		StartCoroutine(UploadConfig());
		if(!isChinaAPP)
		{
			// Uses the longer delay (300) when no earlier check stored isInChina = 1, and the
			// shorter one (10) otherwise.
			if(PlayerPrefs.GetInt("isInChina",0) == 0)
			{
				timerManager.GetInstance().addTimer(300,showChinaPanel);
			}
			else
			{
				timerManager.GetInstance().addTimer(10,showChinaPanel);
			}
		}

	}

	int showUpdataCount = 0;
	void Update () {
	}
	/// <summary>
	/// 是否可以显示初级指引
	/// </summary>
	/// <returns></returns>
	static public bool CanShowFirstTip()
	{
		int lookVedio = PlayerPrefs.GetInt("lookVedio",0);
		int hasPJ = PlayerPrefs.GetInt("hasPJ", 0);
		// Both flags must be 1; either one alone returns false.
		if (lookVedio == 1&&hasPJ == 1)
		{
			return true;
		}
		return false;
	}
	public string GetCurSceneTX()
	{
		// The key is scoped to the persisted level, e.g. level 2 reads "curSceneTX_2".
		return PlayerPrefs.GetString("curSceneTX_"+GetCurLevel(),string.Empty);
	}
	public void SetCurSceneTX(string panelName)
	{
		PlayerPrefs.SetString("curSceneTX_"+GetCurLevel(),panelName);
	}
	public int  GetCurScene()
	{
		int defaultScene = 1;
		// Level 3 starts at scene 11 when nothing is stored, and every other level starts at 1.
		if(GetCurLevel()==3)
			defaultScene = 11;
		return PlayerPrefs.GetInt("curScene_"+GetCurLevel(),defaultScene);
	}
	public void SetCurScene(int numb)
	{
		PlayerPrefs.SetInt("curScene_"+GetCurLevel(),numb);
	}

	public int GetCurLevel()
	{
		return PlayerPrefs.GetInt("curLevel", 1);
	}

	public void SetCurLevel(int level)
	{
		PlayerPrefs.SetInt("curLevel", level);
	}
	/// <summary>
	/// 获取游戏是否玩完
	/// </summary>
	/// <returns></returns>
	public int GetIsPassOver()
	{
		return PlayerPrefs.GetInt("IsPassOver",0);
	}
	public void SetIsPassOver()
	{
		PlayerPrefs.SetInt("IsPassOver",1);
	}

	public int GetIsPassOver_7()
	{
		return PlayerPrefs.GetInt("IsPassOver_7",0);
	}
	public void SetIsPassOver_7()
	{
		PlayerPrefs.SetInt("IsPassOver_7",1);
	}
	/// <summary>
	/// Unlocks on the level panel only if one is open; the waiting overlay is closed either way.
	/// </summary>
	public void BuylevelUnlock()
	{
		if(LevelPanel.instance!=null)
			LevelPanel.instance.Unlock();
		PanelManager.GetInstance().closeWaiting();
	}
	static public void passLevel(int level)
	{
		// The level unlocked comes from cur_level, not from the argument. For example, with
		// cur_level 2, passLevel(3) unlocks 3 and then loads 3.
		UnlockLevel(cur_level+1);
		GetInstance().loadLevel(level);
	}
	static public void passLevel_sly3(int level)
	{
		UnlockLevel(cur_level+1);
		Application.LoadLevelAsync("Passloading");
	}	
	public void loadLevel(int level)
	{

		// With Max_level 4, loadLevel(5) sets IsPassOver and still stores 5 as the current level
		// before loading.
		if(level >Max_level)
		{
			SetIsPassOver();
		}

		cur_level = level;
		SetCurLevel(cur_level);
		// Every path through this loads the "loading" scene, which reads cur_level and the saved
		// level.
		Application.LoadLevelAsync("loading");
	}
	public void loadOver()
	{
		if(是否是审核包)
		{
			return;
		}
		// Restarts the interstitial timer after a load; 是否是审核包 builds never get one.
		upDataADTime();
	}

	public void upDataADTime()
	{
		// Cancelling the previous timer first keeps a single ad timer running, even if loadOver
		// runs twice.
		if(TimerID != 0)
		{
			timerManager.GetInstance().cancelTimer(TimerID);
		}
		TimerID = timerManager.GetInstance().addTimer(240,240,showNextAD);
	}
	public void levelGameScene()
	{
		// Zeroing TimerID makes showNextAD ignore any callback that still arrives from the
		// cancelled timer.
		if(TimerID != 0)
		{
			timerManager.GetInstance().cancelTimer(TimerID);
			TimerID = 0;
		}
	}
	private void showNextAD(int id ,object obj)
	{
		// Drops callbacks from stale timers, and ads are shown only while a game scene manager
		// exists.
		if(id != TimerID)
		{
			return;
		}

		if (gameSceneManager.instance == null)
		{
			return;
		}
		GetInstance<ADManager>.Instance().showInter();
	}
	IEnumerator requestNextAD()
	{
		yield return new WaitForSeconds(10);
	}
	public void clear()
	{
		// curPassLevel only advances one level at a time. With 2 stored, cur_level 3 stores 3, but
		// cur_level 5 leaves it at 2.
		int curPassLevel = PlayerPrefs.GetInt("curPassLevel",0);
		if(curPassLevel+1 == cur_level)
		{
			PlayerPrefs.SetInt("curPassLevel",cur_level);
		}
	}
	public void heidAD()
	{
	}
	public void showHeidAD()
	{
	}
	public Sprite loadUISprite(string path)
	{
		return Resources.Load(path,typeof(Sprite)) as Sprite;
	}
	public Sprite loadUISpriteByCruLevel(string name)
	{
		// Looks under a folder named after the in-memory level, e.g. "3/name" for cur_level 3.
		return Resources.Load(cur_level + "/" + name, typeof(Sprite)) as Sprite;
	}
	public static bool GetPJState()
	{
		int hasPJ = PlayerPrefs.GetInt("hasPJ",0);
		if(hasPJ == 1)
		{
			return true;
		}
		return false;
	}

	static public void BuyAD(){
		// The overlay closes itself after 30 seconds if no purchase callback closes it first.
		GetInstance().showWaiting(30);
		payManager.Buyproduct("remove_ad");
	}
	static public void SetPJState()
	{
		PlayerPrefs.SetInt("hasPJ",1);
	}
	static public int GetLevelState(int level)
	{
		return PlayerPrefs.GetInt("levelUnlock"+level,0);
	}
	static public void UnlockLevel(int level)
	{
		PlayerPrefs.SetInt("levelUnlock"+level,1);
	}
	public bool GetAllTips(int level)
	{
		int curPassLevel = PlayerPrefs.GetInt("allTips"+level,0);
		if(curPassLevel == 1)
		{
			return true;
		}
		return false;
	}
	public void RestoreAds()
	{
		PanelManager.GetInstance().closeWaiting();
		// Stores the ads flag, then hides the ad background through deleADS.
		PlayerPrefs.SetInt("ads",1);
		deleADS();
	}
	public void deleADS()
	{
		PanelManager.GetInstance().closeWaiting();
		if(uiManager.instance != null)
		{
			uiManager.instance.HeidADBG();
		}
	}
	
	public bool GetFristTips(int level)
	{
		int curPassLevel;
		// Level 1 defaults to 1, so its first help page counts as owned until something stores 0.
		if (level==1)
			curPassLevel = PlayerPrefs.GetInt("Tips1_"+level,1);
		else
			curPassLevel = PlayerPrefs.GetInt("Tips1_"+level,0);
		if(curPassLevel == 1)
		{
			return true;
		}
		return false;
	}
	public bool GetAllTip_allGame()
	{
		int curPassLevel = PlayerPrefs.GetInt("allTip",0);
		if(curPassLevel == 1)
		{
			return true;
		}
		return false;
	}
	public bool GetLevelTips(int level,int page)
	{
		// Key pattern "Tips{page}_{level}", e.g. page 3 of level 2 is "Tips3_2". Page 1 shares the
		// key GetFristTips reads.
		int curPassLevel = PlayerPrefs.GetInt("Tips"+page+"_"+level,0);
		if(curPassLevel == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Opens help for free if the level, its first page or the whole game is unlocked. Otherwise it
	/// spends 5 gold to unlock the first page (7 gold leaves 2), or opens the store when gold is
	/// short.
	/// </summary>
	public void reqHelp12()
	{
		int level = cur_level;
		if(GetAllTips(level) || GetFristTips(level) || GetAllTip_allGame())
		{
			if(helpPanelOBJ == null)
			{
				helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			}
			return;
		}
		if(getGoldCount() >= 5)
		{
			int gold = getGoldCount() - 5;
			PlayerPrefs.SetInt("goldCount",gold);
			// addGold refreshes listeners and the on-screen label from the stored count just
			// written.
			addGold(gold);
			PlayerPrefs.SetInt("Tips1_"+level,1);
			reqHelp();
		}
		else
		{
			showStore();
		}
	}
	public void reqHelp()
	{
		if(helpPanelOBJ == null)
		{
			helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
		}
	}
	/// <summary>
	/// Same flow as reqHelp12, but without the whole-game check, and with a direct purchase instead
	/// of the store when gold is short.
	/// </summary>
	public void reqHelp11()
	{
		if(GetAllTips(cur_level) || GetFristTips(cur_level))
		{
			if(helpPanelOBJ == null)
			{
				helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			}
			return;
		}
		if(getGoldCount() >= 5)
		{
			int gold = getGoldCount() - 5;
			PlayerPrefs.SetInt("goldCount",gold);
			addGold(gold);
			PlayerPrefs.SetInt("Tips1_"+cur_level,1);
			reqHelp();
		}
		else
		{
			buyHelp();
		}
	}
	public void showStore()
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/storePanel",GameObject.Find("Canvas_ui/Root").transform);
	}
	public void BuyProduct(string productName)
	{
		GetInstance().showWaiting(30);
		payManager.Buyproduct(productName);
	}
	public void buyHelp()
	{
		GetInstance().showWaiting(30);
		print(GetInstance().GetCurLevel());
		// The product name is derived from the persisted level, not cur_level.
		payManager.Buyproduct(PayManager.GetProductName(GetInstance().GetCurLevel()));
	}
	public void buyAllHelp()
	{
		GetInstance().showWaiting(30);
		payManager.Buyproduct("all_tips");
	}
	public void Failed()
	{
		// Closes the overlay through both PanelManager and this class, so whichever one opened it
		// is cleared.
		GetInstance().closeWaiting();
		closeWaiting_();
	}
	public void Buyhelp()
	{
		GetInstance().closeWaiting();
		reqHelp();
	}
	public int getGoldCount()
	{
		return PlayerPrefs.GetInt("goldCount",0);
	}
	/// <summary>
	/// Adds rather than sets: 10 stored plus -3 gives 7. It then notifies gold listeners and the
	/// home panel, exactly like AddGold.
	/// </summary>
	public void setGoldCount(int addCount)
	{
		int gold = PlayerPrefs.GetInt("goldCount",0);
		gold = addCount + gold;
		PlayerPrefs.SetInt("goldCount",gold);
		addGold(getGoldCount());
		if(homePanel.instance != null)
		{
			homePanel.instance.upDataGold();
		}
	}
	public int getTipsCount()
	{
		// "TipsCount" (default 2) is separate from "tipCount" (default 1) used by getTipCount,
		// setTipCount and AddTip.
		return PlayerPrefs.GetInt("TipsCount",2);
	}
	public void ChangeTipsCount(int addCount)
	{
		int tips = PlayerPrefs.GetInt("TipsCount",2);
		tips = addCount + tips;
		PlayerPrefs.SetInt("TipsCount",tips);
		if(tipsCountChange != null)
		{
			tipsCountChange();
		}
	}
	public void AddGold(int addCount)
	{
		int gold = PlayerPrefs.GetInt("goldCount",0);
		gold = addCount + gold;
		PlayerPrefs.SetInt("goldCount",gold);
		addGold(getGoldCount());
		if(homePanel.instance != null)
		{
			homePanel.instance.upDataGold();
		}
	}
	public void addGold(int gold)
	{
		if(goldChangeCall != null)
		{
			goldChangeCall();
		}
		// The label is updated only inside a game scene, where the Button_Gold path exists. The
		// waiting overlay is closed because this also runs after gold purchases.
		if(cur_level != 0 && gameSceneManager.instance != null)
		{
			GameObject.Find("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GetInstance().getGoldCount();
		}
		PanelManager.GetInstance().closeWaiting();
	}
	public int getTipCount()
	{
		return PlayerPrefs.GetInt("tipCount",1);
	}
	public void setTipCount(int addCount)
	{
		int tip = PlayerPrefs.GetInt("tipCount",1);
		tip = addCount + tip;
		PlayerPrefs.SetInt("tipCount",tip);
	}
	public void AddTip(int addCount)
	{
		int tip = PlayerPrefs.GetInt("tipCount",1);
		tip = addCount + tip;
		PlayerPrefs.SetInt("tipCount",tip);
	}
	public void closeWaiting()
	{
		PanelManager.GetInstance().closeWaiting();
		closeWaiting_();
	}
	public void showWaiting(int second)
	{
		// No overlay is shown in the macOS editor.
		if(Application.platform == RuntimePlatform.OSXEditor)
		{
			return;
		}
		// Any existing overlay is destroyed first, so only one waitingPanel exists at a time.
		closeWaiting_();
		GameObject waiting = Resources.Load("Prefabs/public/waiting") as GameObject;
		waiting = Instantiate<GameObject>(waiting);
		// Parents to Canvas_scene when neither a game scene nor the level panel is active, and to
		// Canvas_ui/Root otherwise.
		if(gameSceneManager.instance == null && LevelPanel.instance == null)
		{
			waiting.transform.SetParent(GameObject.Find("Canvas_scene").transform,false);
		}
		else
		{
			waiting.transform.SetParent(GameObject.Find("Canvas_ui/Root").transform,false);
		}
		waiting.gameObject.SetActive(true);
		waitingPanel = waiting;
		// Passing 0 keeps the overlay until closeWaiting or closeWaiting_ is called.
		if(second != 0)
		{
			StartCoroutine(closeCoro(second));
		}
	}
	public void returnToHome()
	{
		cur_level = 122;
		Application.LoadLevelAsync("loading");
	}
	public void closeWaiting_()
	{
		if(waitingPanel != null)
		{
			Destroy(waitingPanel);
			// Clearing the field prevents a second Destroy and lets showWaiting create a new
			// overlay.
			waitingPanel = null;
		}
	}
	static public int GetStep(int avatarType)
	{
		// Each avatarType has its own counter, starting at 1.
		return PlayerPrefs.GetInt("step"+avatarType,1);
	}
	static public void SetStep(int count,int avatarType)
	{
		PlayerPrefs.SetInt("step"+avatarType,count);
	}
	public void showTip(int id)
	{
		if(tipPanelOBJ == null)
		{
			tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
		}
		tipPanelOBJ.GetComponent<showTipPanel>().showTalk(id);
	}
	/// <summary>
	/// Shares tipPanelOBJ with the other overload, so whichever prefab was loaded first is the one
	/// that is reused.
	/// </summary>
	public void showTip(int id,float showTime,showTipPanel_new.OverCallback cb = null)
	{
		if(tipPanelOBJ == null)
		{
			tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel_new",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
		}
		tipPanelOBJ.GetComponent<showTipPanel_new>().showTalk(id,showTime,cb);
	}
	static public void SetPassLevel(int level)
	{
		PlayerPrefs.SetInt("isPassLevel"+level,1);
	}
	static public bool GetPassLevel(int level)
	{
		int isPass = PlayerPrefs.GetInt("isPassLevel"+level,0);
		if(isPass == 1)
		{
			return true;
		}
		return false;
	}
	public void showTalk(string id,readMessagePanel.talkOverCallback CB = null,string root = "Canvas_talk/Root",bool isProofTalk = false)
	{
		print("start talk: "+id);
		// Any open talk panel is closed and destroyed before a new one is requested.
		if(talkPanelOBJ != null)
		{
			print("close other");
			talkPanelOBJ.GetComponent<readMessagePanel>().close();
			Destroy(talkPanelOBJ);
			talkPanelOBJ = null;
		}
		// Waits 0.1 before loading, giving the deferred Destroy above time to remove the old
		// panel. root is looked up only when the timer fires.
		timerManager.GetInstance().addTimer(0.1f,(timerID,userData)=>{
			talkPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/talkPanel",GameObject.Find(root).transform) as GameObject;
			talkPanelOBJ.GetComponent<readMessagePanel>().showTalk(id,CB,isProofTalk);
		});
	}
	public void showProof(int level,int maxChance,string Character,int checkPointID,ProofGamePanelController.Callback cb)
	{
		GameObject proofPanel = PanelManager.GetInstance().LoadOther("Prefabs/public/ProofPanel",GameObject.Find("Canvas_talk/Root").transform) as GameObject;
		proofPanel.GetComponent<ProofGamePanelController>().StartProof(level,maxChance,Character,checkPointID,cb);
	}
	public void showSele(string id,readSeleInfoPanel.seleOverCallback CB = null)
	{
		// Loads a new panel on every call and overwrites SelePanelOBJ; no reuse check is made.
		SelePanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/selePanel",GameObject.Find("Canvas_talk/Root").transform) as GameObject;
		SelePanelOBJ.GetComponent<readSeleInfoPanel>().showTalk(id,CB);
	}
	public void showUpdataSJ()
	{
		if(UpdataSJ == null)
		{
			UpdataSJ = PanelManager.GetInstance().LoadOther("Prefabs/public/UpdataSJ",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
		}
	}
	public void showSelep(int id,float time)
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/sleepPanel",GameObject.Find("Canvas_ui/Root").transform);
		// The tip id is passed as timer user data and unboxed in showTipOBJ, which shows it once
		// the delay ends.
		timerManager.GetInstance().addTimer(time,showTipOBJ,id);
	}
	private void showTipOBJ(int id,object obj)
	{
		showTip((int)obj);
	}
	IEnumerator closeCoro(int second)
	{
		yield return new WaitForSeconds(second);
		// Closes whichever overlay waitingPanel holds when the wait ends, which may be a later
		// one.
		closeWaiting_();
	}
	public void goToWB()
	{
		Application.OpenURL("http://weibo.com/example_studio");
	}
	public void goToPJ()
	{
		if(isChinaAPP)
		{
			Application.OpenURL("http://www.studio.example");
		}
		else
		{
			Application.OpenURL("market://details?id=com.example.game");
		}
	}
	public void moGame()
	{
		if(isChinaAPP)
		{
			Application.OpenURL("http://www.studio.example");
		}
		else
		{
			Application.OpenURL("http://www.studio.example");
		}
	}
	public void setEventIsOk(string name)
	{
		// Keeps a comma-separated index of flagged names, e.g. "a" then "b" gives "a,b", so
		// deleAllEvent can remove every flag later.
		string allEvent = PlayerPrefs.GetString("allEvent",string.Empty);
		if(allEvent == string.Empty)
		{
			allEvent = name;
		}
		else
		{
			allEvent = allEvent + "," + name;
		}
		PlayerPrefs.SetString("allEvent",allEvent);
		PlayerPrefs.SetInt(name,1);
	}
	public bool GetEventIsOk(string name)
	{
		return PlayerPrefs.GetInt(name,0) != 0;
	}
	public void deleAllEvent()
	{
		string allEvent = PlayerPrefs.GetString("allEvent",string.Empty);
		// Each listed name is deleted as its own key, and then the index itself is removed.
		string[] events = allEvent.Split(',');
		for(int i = 0; i < events.Length; i++)
		{
			PlayerPrefs.DeleteKey(events[i]);
		}
		PlayerPrefs.DeleteKey("allEvent");
	}
	public void showDead(int toscreen,string talkId,string posName,float pos)
	{
		GameObject blackScreen = PanelManager.GetInstance().LoadOther("Prefabs/public/BlackScreen",GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
		blackScreen.GetComponent<BlackScreen>().show(toscreen,talkId,posName,pos);
	}

	///当前位置是第几页，可以显示的最大页数为多少
	public int HelpMaxPage;
	public int setHelpMaxPage (int level)
	{

		// Only levels 1 and 2 set a value. Any other level keeps the previous HelpMaxPage, which
		// starts at 0.
		if(level == 1)
		{
			HelpMaxPage = 90;
		}
		else if(level == 2)
		{
			HelpMaxPage = 108;
		}
		return HelpMaxPage;
	}
	//新手提示
	public void showFristPay (){
		if(PlayerPrefs.GetInt("firstPay",0)==0){
			PanelManager.GetInstance().LoadOther("Prefabs/public/FirstPayPanel" ,uiManager.instance.transform);
		}
	}
	public List<bool> hasOverPage;
	public void setHaveOverPage(){
		setHelpMaxPage(cur_level);
		
		hasOverPage = new List<bool>();

		for (int i = 0; i < HelpMaxPage; i++) {
			// Index i stands for page i+1, read from key "PageOpOver{level}_{page}".
			int pageOver = PlayerPrefs.GetInt("PageOpOver" + cur_level + "_" + (i + 1), 0);
			if (pageOver == 1) {
				hasOverPage.Add (true);
			} else {
				hasOverPage.Add (false);
			}
		}
	}
	public List<int> buyPageCount;
	public void SetbuyPageCount (){
		setHelpMaxPage(cur_level);
		buyPageCount = new List<int>();
		for (int i = 0; i < HelpMaxPage; i++) {
			
			// Page numbers are 1-based. When the whole game or the level is unlocked, every page
			// from 1 to HelpMaxPage is added.
			if(PlayerPrefs.GetInt("Tips"+(i+1)+"_"+cur_level,0)==1||GetInstance().GetAllTip_allGame()||GetInstance().GetAllTips(cur_level)){
				buyPageCount.Add ((i+1));
			}
		}
		print ("已经买的页数为---"+buyPageCount.Count);
		if(buyPageCountChange !=null)
		{
			buyPageCountChange();
		}
	    
	}

	/// <summary>
	/// The delegates live on the persistent manager, so each Add should be matched by a Dele when
	/// the subscriber goes away.
	/// </summary>
	public void AddEvent_gold(GoldChangeCall cb)
	{
		goldChangeCall+=cb;
	}
	public void DeleEvent_gold(GoldChangeCall cb)
	{
		goldChangeCall -= cb ;
	}


	public void AddEvent_tip(TipsCountChange cb)
	{
		tipsCountChange+=cb;
	}
	public void DeleEvent_tip(TipsCountChange cb)
	{
		tipsCountChange -= cb ;
	}

	public void AddEvent_buyPage(BuyPageCountChange cb)
	{
		buyPageCountChange+=cb;
	}
	public void DeleEvent_buyPage(BuyPageCountChange cb)
	{
		buyPageCountChange -= cb ;
	}

	public void showSDPanel()
	 {
		PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel",GameObject.Find("Canvas_ui/Root").transform);
	 }
	public void showVoicePanel()
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel",GameObject.Find("Canvas_ui/Root").transform);

	}

	public void goPJPanel()
	{
		goToPJ();
	}

	public void goHome(string sceneName = "")
	{
		cur_level = 122;
		wantGoToSceneName = sceneName;
		Application.LoadLevelAsync("loading");
	}
	private void showNoNetPanel(int id ,object obj)
	{
		if(NetTimeId != id)
		{
			return;
		}

		// Only opens the panel when offline and none is already cached.
		if(!IsConentNet())
		{
			if(NoNetPanelOBJ == null)
			{
				NoNetPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/NoNetPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			}
		}
	}

	public static PayManager payManager;
	public void showMessage(string tatil,string message,System.Action cb = null)
	{
		// While a message box is open, further calls are dropped, including their callbacks.
		if(messageShowObj == null)
		{
			messageShowObj = PanelManager.GetInstance().LoadOther("Prefabs/public/messageBox",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			messageShowObj.GetComponent<messageShow>().showMessage(tatil,message,cb);
		}
	}

	private IEnumerator UploadConfig()
	{
		// A time-based query value keeps the request from being answered from a cache.
		string random = System.DateTime.Now.ToString("yyyymmddhhmmss");
        WWW www = new WWW(updataURL+"/"+GameID+".txt?v="+random);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
        }
        else
        {
			string[] lines = www.text.Split('\n');
			// The download's second line (index 1), trimmed, becomes updata_apkURL. On error the
			// value is left unchanged.
			updata_apkURL = lines[1].Trim();
        }
	}
	private void showChinaPanel(int id ,object obj)
	{
		if(checkInChina())
		{
			// Storing the result makes the next launch use the shorter region-prompt delay in
			// Start.
			PlayerPrefs.SetInt("isInChina",1);
			showInChina();
		}
		else
		{
			PlayerPrefs.SetInt("isInChina",0);
		}

	}
	private void showInChina()
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/gotoChina",GameObject.Find("Canvas_ui/Root").transform);
	}
	private bool checkInChina()
	{
		// True only while "hasInit" is still 0 and the system language is Chinese or
		// ChineseSimplified.
		if(PlayerPrefs.GetInt("hasInit",0)==0 && (Application.systemLanguage == SystemLanguage.Chinese  || Application.systemLanguage == SystemLanguage.ChineseSimplified))
		{
			return true;
		}
		return false;
	}

	private bool IsConentNet()
	 {
        // Only NotReachable counts as offline; any Wi-Fi or carrier connection returns true.
        if (Application.internetReachability == NetworkReachability.NotReachable)
		 {
            return false;
        }
        else
		 {
            return true;
        }
    }

}
