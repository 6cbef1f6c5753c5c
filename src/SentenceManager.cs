/*
 * Loads dialogue lines from the SentenceData text asset into a singleton keyed by integer ID and
 * links them into chains. Construction first adds every line to the dictionary, then calls Initial
 * on each one. Initial needs the full dictionary because it resolves FollowSentence by looking up
 * other entries; it also resolves the speaking and shown characters and the saved viewed flag.
 * View marks a line as seen, persists that through SQLManager and reports the ID to
 * CheckpointManager.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;

//对话管理器
public class SentenceManager
{
    private static SentenceManager instance;
    private Dictionary<int, Sentence> sentenceDic;
    private SentenceManager()
    {
        sentenceDic = new Dictionary<int, Sentence>();
        string txt = Resources.Load<TextAsset>("Data/SentenceData").text;
        List<Sentence> datalist = JsonConvert.DeserializeObject<List<Sentence>>(txt);
        foreach (var item in datalist)
        {
            // Lines whose id is empty (ID -1) are skipped. A duplicate ID is caught and logged
            // with its stack trace, so the first line loaded under that ID is kept and loading
            // continues.
            if (item.ID != -1)
            {
                try
                {
                    sentenceDic.Add(item.ID, item);
                }
                catch (Exception e)
                {
                    Debug.Log("ID:" + item.ID + "\n" + e.StackTrace);
                }
            }
        }
        foreach (var item in sentenceDic)
        {
            item.Value.Initial(sentenceDic);
        }
    }

    public static SentenceManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SentenceManager();
            }
            return instance;
        }
    }
    //通过索引返回对话数据
    public Sentence GetSentence(int id)
    {
        if (sentenceDic.ContainsKey(id))
        {
            return sentenceDic[id];
        }
        return null;
    }

    public class Sentence
    {
        [JsonProperty]
        private string id;
        [JsonProperty]
        private string Sentence_CN;
        [JsonProperty]
        private string Sentence_EN;
        [JsonProperty]
        private string Sentence_JP;
        [JsonProperty]
        private string ShowingCharacterIDs;
        [JsonProperty]
        private string TalkingCharacterID;
        /// <summary>
        /// Empty means the next ID, "0" means the chain ends, and any other value must be the
        /// integer ID of a loaded line; see Initial.
        /// </summary>
        [JsonProperty]
        private string FollowSentenceID;

        //返回对话id
        public int ID
        {
            // Parsed from the JSON string on every read, so id must hold an integer when it is
            // non-empty.
            get
            {
                if (id == string.Empty)
                {
                    return -1;
                }
                return Convert.ToInt32(id);
            }
        }

        //返回对话文本(根据语言版本自动返回)
        public string Text
        {
            get
            {
                // Relies on Initial having copied Chinese into an empty English text and English
                // into an empty Japanese one, so a line with only Chinese text reads the same in
                // every language.
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.ChineseSimplified:
                    case SystemLanguage.ChineseTraditional:
                    case SystemLanguage.Chinese:
                        return Sentence_CN; 
                    case SystemLanguage.Japanese:
                        return Sentence_JP;
                    default:
                        return Sentence_EN;
                }
            }
        }

        public List<CharacterManager.Character> ShowingCharacter
        {
            private set;
            get;
        }
        public CharacterManager.Character TalkingCharacter
        {
            private set;
            get;
        }

        //返回下一个对话
        public Sentence FollowSentence
        {
            private set;
            get;
        }

        public SelectionManager.Selection FollowSelection
        {
            private set;
            get;
        }

        public bool IsViewed
        {
            private set;
            get;
        }

        /// <summary>
        /// Sets the flag, stores "1" under ID + "SentenceViewed" (sentence 105 gives
        /// "105SentenceViewed") and hands the ID to CheckpointManager.UpdateChackpoint; repeated
        /// calls write the same save again.
        /// </summary>
        public void View()
        {
            IsViewed = true;
            SQLManager.GetInstance().SetOtherInfo(ID + "SentenceViewed", "1");
            CheckpointManager.Instance.UpdateChackpoint(ID);
        }

        public void Initial(Dictionary<int, Sentence> sentenceDic)
        {
            #region 语言版本
            if (Sentence_EN == string.Empty)
            {
                Sentence_EN = Sentence_CN;
            }
            if (Sentence_JP == string.Empty)
            {
                Sentence_JP = Sentence_EN;
            }
            #endregion

            //后续对话
            if (FollowSentenceID != string.Empty)
            {
                // An explicit "0" ends the chain and leaves FollowSentence null. Any other value
                // is parsed and looked up, and a missing target is only logged, so the line still
                // loads without a successor.
                if (FollowSentenceID != "0")
                {
                    if (sentenceDic.ContainsKey(Convert.ToInt32(FollowSentenceID)))
                    {
                        FollowSentence = sentenceDic[Convert.ToInt32(FollowSentenceID)];
                    }
                    else
                    {
                        Debug.Log("找不到ID:" + FollowSentenceID);
                    }
                }
            }
            else
            {
                // With no FollowSentenceID the line continues to ID + 1 when that ID was loaded:
                // sentence 105 links to 106, and if 106 is absent FollowSentence stays null and
                // the chain ends.
                if (sentenceDic.ContainsKey(ID + 1))
                {
                    FollowSentence = sentenceDic[ID + 1];
                }
            }

            // Always a non-null list. IDs are split on commas, unknown ones are dropped without a
            // log, and the data order is kept.
            ShowingCharacter = new List<CharacterManager.Character>();
            if (ShowingCharacterIDs != string.Empty)
            {
                string[] characterIDStr = ShowingCharacterIDs.Split(',');
                foreach (var item in characterIDStr)
                {
                    CharacterManager.Character character = CharacterManager.Instance.GetCharacter(item);
                    if (character != null)
                    {
                        ShowingCharacter.Add(character);
                    }
                }
            }

            if (TalkingCharacterID != string.Empty && CharacterManager.Instance.GetCharacter(TalkingCharacterID) != null)
            {
                TalkingCharacter = CharacterManager.Instance.GetCharacter(TalkingCharacterID);
            }


            // Any non-empty saved value counts as viewed.
            if (SQLManager.GetInstance().GetOtherInfo(ID + "SentenceViewed") == string.Empty)
            {
                IsViewed = false;
            }
            else
            {
                IsViewed = true;
            }
        }
    }
}
