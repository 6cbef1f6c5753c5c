using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

#if UNITY_IOS
using UnityEngine.iOS;
#endif
/// <summary>
/// 广告管理器
/// </summary>
public class ADManager : MonoBehaviour {
	
    public delegate void ShowOverCallback();
	public ShowOverCallback showOverCallback;

	private int loopShowInnerTimerID;

	public float lastShowAdTime;

	public float curTime;
	public float jishiji; 

	private bool isADShowing;

	/// <summary>
	/// ADAgent列表	添加平台需看这里
	/// </summary>
	public List<ADBase> adList = new List<ADBase>();
	/// <summary>
	/// 当前正在显示的广告名字（数字）
	/// </summary>
	private List<string> nameList = new List<string>();
	/// <summary>
	/// 所以sdk对用的平台
	/// </summary>
	private Dictionary<string,string> allADSDK = new Dictionary<string,string>();

	#region 重要组件初始化

	void Start () {
		nameList.Add("UnityAd");
		nameList.Add("GoogleAd");	
		nameList.Add("AppLovinAd");

		allADSDK.Add("UnityAd","all"); 
		allADSDK.Add("GoogleAd","all");
		allADSDK.Add("AppLovinAd","ios");

		adList.Add(gameObject.AddComponent<UnityAd>());
	}

	private bool isOkPltfm(string _sdkName)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			string pltfm;
			if(!allADSDK.TryGetValue(_sdkName, out pltfm) || (pltfm != "all" && pltfm != "android"))
				return false;
		}
		return true;
	}
	/// <summary>
	/// 从网站获取当前游戏需要添加那些广告
	/// </summary>
	private IEnumerator UploadADConfig(){
		string random = DateTime.Now.ToString("yyyymmddhhmmss");
		WWW www = new WWW(GameManager.ADConfigURL+"/"+GameManager.GameID+".txt?v="+random);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) {
			print(www.error);
		}
		else {
			print(www.text);
			string[] vars = www.text.Split(new char[]{','} );
			List<ADBase> tempAdList = new List<ADBase>();
			for(int i =0;i<vars.Length;i++)
			{	
				print(int.Parse(vars[i])-1);
				ADBase ad = adList[(int.Parse(vars[i])-1)]; //这里要求添加的ad对象的顺序要按照网站给出对应关系顺序来
				if( ad!= null && isOkPltfm(ad.GetSDKName())){
					tempAdList.Add(ad);
				}
			}
			adList = tempAdList;
		}
		//--这里是更新当前更新广告的时间记录的时间 间隔
		random = DateTime.Now.ToString("yyyymmddhhmmss");
		www = new WWW(GameManager.ADConfigURL+"/"+GameManager.GameID+"_UpData.txt?v="+random);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) {
			print(www.error);
		}
		else {
			print("广告更新时间---"+www.text);
			int _time = int.Parse(www.text);
			if(_time!=0)
			{
			}
		}
	}

	public void initADTime()
	{
		this.lastShowAdTime = 0;
		this.curTime = 0;
	}

	#endregion
	#region 广告检测方法
	/// <summary>
	/// 插屏判断  adList中是否有插屏广告可播放
	/// </summary>
	public bool InterstitialReady() {
		for(int i =0;i<adList.Count;i++)
			if(adList[i].AdInterstitialReady())
				return true;
		return false;
	}
	/// <summary>
	/// 视频判断  adList中是否有视频广告可播放
	/// </summary>
	public bool RewardedVideoReady() {
		for(int i =0;i<adList.Count;i++)
			if(adList[i].AdRewardVideoReady()
			)
				return true;
		return false;
	}
	/// <summary>
	/// 视频或者插屏广告判断
	/// </summary>
	public bool AdIsReady(){
		for(int i =0;i<adList.Count;i++)
			if(adList[i].AdIsReady())
				return true;
		return false;	
	}
	#endregion

	#region 广告播放方法

	/// <summary>
	/// 播放奖励视频
	/// </summary>
	/// <param name="cb"></param>
	public void PlayRewardedVideo(ShowOverCallback cb ) {
		showOverCallback = cb;
		for(int i =0;i<adList.Count;i++)
		{
			if(adList[i].AdRewardVideoReady())
			{
				isADShowing = true;
				adList[i].PlayRewardedVideo();
				break;
			}
		}
	}
	/// <summary>
	/// 播放普通视频
	/// </summary>
	public void PlayNorVideo()
	{
		for(int i =0;i<adList.Count;i++)
		{
			if(adList[i].AdNorVideoReady())
			{
				isADShowing = true;
				adList[i].PlayNorVideo();
				lastShowAdTime = 0;
				break;
			}
		}
	}
	/// <summary>
	/// 广告播放完成Handle
	/// </summary>
	/// <param name="result">执行广告结果</param>
	public void HandleShowResult(ADShowResult result)
	{
		isADShowing = false;
		lastShowAdTime = 0;
		GameManager.GetInstance().upDataADTime();
		switch (result) {
		case ADShowResult.Finished:
			if(showOverCallback!=null)
			{
				showOverCallback();
				showOverCallback = null;
			}
			Debug.Log("The ad was successfully shown.");
			break;
		case ADShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			showOverCallback = null;
			break;
		case ADShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			showOverCallback = null;
			break;
		}
	}
	#endregion
	
	#region 播放广告主方法
	//判断是否已经购买去广告
    public bool noAds() {
        int noAds = PlayerPrefs.GetInt("ads", 0);
        if (noAds == 0)
        {
            return false;
        }
        else {
            return true;
        }
    }

	/// <summary>
	/// 播放插屏主方法
	/// </summary>
	public void showInter(){
        if (noAds()) return;
        if (NowShowADPanel.instance != null) {
            return;
        }
              
		if (AdIsReady()) {
			//不延时

			if(loopShowInnerTimerID !=0) {
				timerManager.GetInstance().cancelTimer(loopShowInnerTimerID);
				loopShowInnerTimerID = 0;
			}
			showTip(()=>{
				if (gameSceneManager.instance != null && AdIsReady()) {
					this.PlayNorVideo();
				}
			});
		} else {  //延迟播放 	
			loopShowInnerTimerID = timerManager.GetInstance().addTimer(1,1,(int id, object obj)=>{
				showInter();
			});
		}
	}
	void showTip(Action cb)//插入视屏提示
	{
		GameObject go = PanelManager.GetInstance().LoadOther("Prefabs/public/NowShowADPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
		go.GetComponent<NowShowADPanel>().showTip(cb);
	}
	void noOpShowAD_by_30sends()
	{
		if (gameSceneManager.instance == null) {
			return;
		}
		this.PlayNorVideo();
	}

    void Update11()
    {
		curTime+=Time.deltaTime;
		lastShowAdTime+=Time.deltaTime;
		
		if (curTime >= 30 && !isADShowing) {
			print("30秒没有操作，开始播放广告");
			noOpShowAD_by_30sends();
			curTime = 0;
		}
		
		if (Input.GetMouseButtonDown (0)) {
			curTime = 0;
		}
    }

    void OnApplicationFocus11(bool hasFocus) {
        if (!hasFocus) return;
        if (gameSceneManager.instance == null) {
            return;
        }
		if (lastShowAdTime >= 60 && !isADShowing) {

			PlayNorVideo();
		}
    }

	#endregion
}
