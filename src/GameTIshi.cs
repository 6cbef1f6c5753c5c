/*
 * Holds hint strings keyed by talkID and then by a country key. The first instance to start loads
 * them once from the Resources JSON Data/GameTip into a static dictionary. getInfo picks the
 * country key from the system language and returns the hint, or an empty string when the id or
 * country is missing, which is also the result before any load.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class GameTIshi : MonoBehaviour {

	public static Dictionary<string ,Dictionary<string, string>> langhuageDire = new Dictionary<string ,Dictionary<string, string>>();
	public static GameTIshi instance;
	// Use this for initialization
	void Start () {
		instance = this;
		if(langhuageDire.Count == 0){
			newRead();
		}
	}
	public static string getInfo(int gameID){
		string countryType = string.Empty;
		// All three Chinese language values share one key, Japanese has its own, and every other
		// language uses the default key.
		switch (Application.systemLanguage) {
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseTraditional:
			countryType = "中国";
			break;
		case SystemLanguage.Japanese:
			countryType = "日本";
			break;
		default:
			countryType = "美国";
			break;
		}
		if(!langhuageDire.ContainsKey(gameID + string.Empty)){
			print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
			return string.Empty;
		}
		if(!langhuageDire[gameID + string.Empty].ContainsKey(countryType)){
			print("当前EXCEl里没有该国家提示，请添加Contury--" + countryType);
			return string.Empty;
		}
		return langhuageDire[gameID + string.Empty][countryType];
	}
	private void newRead()
	{
		TextAsset textasset = Resources.Load("Data/GameTip") as TextAsset;
		JsonData jsondata = JsonMapper.ToObject(textasset.text);
		for (int i = 0; i < jsondata.Count; i++)
		{
			Dictionary<string, string> kindDic= new Dictionary<string, string>();
			string country = jsondata[i]["国家"].ToString();
			string gameID = jsondata[i]["talkID"].ToString();
			string info = jsondata[i]["info"].ToString();
			kindDic.Add(country,info);
			// The row is already built before this check, and an empty country ends loading, so
			// all later rows are skipped.
			if(country==string.Empty)
			{
				return;
			}
			// Later rows for an id already seen are merged in, and a repeated country overwrites
			// the earlier text.
			if (!langhuageDire.ContainsKey(gameID))
			{
				langhuageDire.Add(gameID, kindDic);
			}else{
				
				if (!langhuageDire[gameID].ContainsKey(country))
				{
					langhuageDire[gameID].Add(country,info);
				}else{
					langhuageDire[gameID][country] = info;
				}
			}
		}
	}
}
