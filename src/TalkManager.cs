/*
 * Loads conversations from the TalkData text asset into a singleton in which one ID can hold
 * several Talk variants, each tied to a required checkpoint. Each Talk's Initial resolves its
 * first sentence, the selection that follows it and the items it gives, which brings
 * SentenceManager and SelectionManager into use during construction. GetTalk asks
 * CheckpointManager which of an ID's checkpoints applies and returns the variant tied to that
 * checkpoint.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;

public class TalkManager
{
    //单例模式用
    private static TalkManager instance;
    //保存对话数据的词典
    private Dictionary<string, List<Talk>> talkDic;

    public TalkManager()
    {
        //读取对话txt文件在资源存储表中保存
        talkDic = new Dictionary<string, List<Talk>>();
        string txt = Resources.Load<TextAsset>("Data/TalkData").text;
        //将对话txt文件以同样格式添加进词典
        List<Talk> datalist = JsonConvert.DeserializeObject<List<Talk>>(txt);
        foreach (var item in datalist)
        {
            // Entries with the same ID are grouped in file order rather than rejected; they are
            // told apart by RequireCheckpointID.
            if (item.ID != string.Empty)
            {
                if (!talkDic.ContainsKey(item.ID))
                {
                    talkDic.Add(item.ID, new List<Talk>());
                }
                talkDic[item.ID].Add(item);
            }
        }

        foreach (var item in talkDic)
        {
            foreach (var talk in item.Value)
            {
                talk.Initial();
            }
        }
    }

    public static TalkManager Instance
    {
        get
        {
            if(instance == null)
            {
                // A failure while loading is logged and Instance returns null; because instance
                // stays null, the next access tries the whole load again.
                try
                {
                    instance = new TalkManager();
                }
                catch (System.Exception e)
                {
                    Debug.Log("读表出错:" + e.StackTrace);
                }
            }
            return instance;
        }
    }
    //返回对话数据
    public Talk GetTalk(string id)
    {
        if (talkDic.ContainsKey(id))
        {
            // Passes the checkpoint IDs of all variants to GetClosedCheckpoint and returns the
            // first variant, in file order, whose checkpoint equals the answer. Example: variants
            // require 0, 3 and 7; if the answer is 3, the variant requiring 3 is returned. An
            // unknown ID, or an answer that no variant has, gives null.
            int latestID = CheckpointManager.Instance.GetClosedCheckpoint(talkDic[id].Select(n => n.CheckpiontID).ToList());
            List<Talk> result = talkDic[id].Where(n => n.CheckpiontID == latestID).ToList();
            if(result.Count != 0)
            {
                return result[0];
            }
            return null;
        }
        return null;
    }

    public class Talk
    {
        [JsonProperty]
        private string StartSentenceID;
        [JsonProperty]
        private string RequireCheckpointID;
        [JsonProperty]
        private string FollowSelectionID;
        [JsonProperty]
        private string GetItemIDs;

        [JsonProperty]
        public string ID
        {
            private set;
            get;
        }

        /// <summary>
        /// Parsed from RequireCheckpointID on each read, so that field must hold an integer.
        /// </summary>
        public int CheckpiontID
        {
            get
            {
                return System.Convert.ToInt32(RequireCheckpointID);
            }
        }

        public SentenceManager.Sentence StartSentence
        {
            private set;
            get;
        }

        public SelectionManager.Selection FollowSelection
        {
            private set;
            get;
        }

        public List<ItemManager.GameItem> GetItems
        {
            private set;
            get;
        }

        public void Initial()
        {
            if(StartSentenceID != string.Empty)
            {
                if(SentenceManager.Instance.GetSentence(System.Convert.ToInt32(StartSentenceID)) != null)
                {
                    StartSentence = SentenceManager.Instance.GetSentence(System.Convert.ToInt32(StartSentenceID));
                }
                else
                {
                    Debug.Log("找不到ID:" + StartSentenceID);
                }
            }
            if(FollowSelectionID != string.Empty)
            {
                if(SelectionManager.Instance.GetSelection(FollowSelectionID) != null)
                {
                    FollowSelection = SelectionManager.Instance.GetSelection(FollowSelectionID);
                }
                else
                {
                    Debug.Log("找不到ID:" + FollowSelectionID);
                }
            }
            // Always non-null. Empty segments from the comma split are skipped, so "4,,9," yields
            // items 4 and 9 when both exist; unknown IDs are logged and left out.
            GetItems = new List<ItemManager.GameItem>();

            string[] IDs = GetItemIDs.Split(',');
            foreach (var item in IDs)
            {
                if(item != string.Empty)
                {
                    if(ItemManager.Instance.GetItem(item) != null)
                    {
                        GetItems.Add(ItemManager.Instance.GetItem(item));
                    }
                    else
                    {
                        Debug.Log("找不到ID:" + item);
                    }
                }
            }
        }
    }
}
