/*
 * Loads per-game, per-language text from the JSON resource Data/OtherInfo into a static two-level
 * dictionary, keyed by talkID and then by country. Text is served by device language. Awake loads
 * only while the dictionary is empty, so later instances reuse the static data. getInfo maps the
 * Chinese variants to "中国", Japanese to "日本" and every other language to "USA". It returns an
 * empty string when the game id or the language has no entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class otherInfo : MonoBehaviour
{

    // Use this for initialization
    public static otherInfo instance;

  public  static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
    void Awake()
    {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
   
    }

    public static string getInfo(int gameID)
    {
        string langhuage = string.Empty;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                langhuage = "中国";
                break;
            case SystemLanguage.Japanese:
                langhuage = "日本";
                break;
            default:
                langhuage = "USA";
                break;
        }
        // gameID is turned into decimal text to match the talkID keys; for example, 12 becomes
        // "12".
        if (!langhuageDire.ContainsKey(string.Empty+gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty ;
        }
        if (!langhuageDire[string.Empty + gameID].ContainsKey(langhuage))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + langhuage);
            return string.Empty;
        }
        return langhuageDire[string.Empty + gameID][langhuage];
    }


    void newRead()
    {
        TextAsset Filetxt = Resources.Load("Data/OtherInfo") as TextAsset;

        // Expects a JSON array of objects, each with 国家, talkID and info fields.
        LitJson.JsonData InfoData = LitJson.JsonMapper.ToObject(Filetxt.text);
        for (int i = 0; i < InfoData.Count; i++)
        {
            Dictionary<string, string> son=new Dictionary<string, string>();
          
            string country = InfoData[i]["国家"].ToString();
            string talkID = InfoData[i]["talkID"].ToString();
            string infoText = InfoData[i]["info"].ToString();

            son.Add(country, infoText);
            // A row with an empty country stops the whole load, so rows after it are never read.
            if (country == string.Empty)
                return;
            if (!langhuageDire.ContainsKey(talkID))
            {
                langhuageDire.Add(talkID, son);
            }

            else
            {
                // When a talkID and country pair repeats, the later row's text wins.
                if (!langhuageDire[talkID].ContainsKey(country))
                {
                    langhuageDire[talkID].Add(country, infoText);
                }
                else
                    langhuageDire[talkID][country] = infoText;
            }
        }

    }

}
