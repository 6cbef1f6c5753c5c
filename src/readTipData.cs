/*
 * Holds the hint page texts, keyed by level and page and then by the same country key as otherInfo.
 * The first getInfo loads them from the Resources JSON Data/TipData; a missing page or country gives
 * an empty string.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public static class readTipData
{
	private static Dictionary<string, Dictionary<string, string>> tipDic;

	public static string getInfo(int level, int page)
	{
		if (tipDic == null)
		{
			read();
		}
		string country;
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Chinese:
			case SystemLanguage.ChineseSimplified:
			case SystemLanguage.ChineseTraditional:
				country = "中国";
				break;
			case SystemLanguage.Japanese:
				country = "日本";
				break;
			default:
				country = "USA";
				break;
		}
		string key = level + "_" + page;
		if (!tipDic.ContainsKey(key) || !tipDic[key].ContainsKey(country))
		{
			return string.Empty;
		}
		return tipDic[key][country];
	}

	private static void read()
	{
		tipDic = new Dictionary<string, Dictionary<string, string>>();
		JsonData jsondata = JsonMapper.ToObject((Resources.Load("Data/TipData") as TextAsset).text);
		for (int i = 0; i < jsondata.Count; i++)
		{
			string key = jsondata[i]["level"].ToString() + "_" + jsondata[i]["page"].ToString();
			if (!tipDic.ContainsKey(key))
			{
				tipDic.Add(key, new Dictionary<string, string>());
			}
			tipDic[key][jsondata[i]["国家"].ToString()] = jsondata[i]["info"].ToString();
		}
	}
}
