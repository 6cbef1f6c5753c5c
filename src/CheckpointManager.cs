/*
 * Loads checkpoints from the CheckpointData text asset into a singleton keyed by integer ID. A
 * checkpoint belongs to a level and lists the sentences that clear it. UpdateChackpoint records a
 * viewed sentence in PlayerPrefs for each checkpoint that lists it, IsAllClear is true once all of
 * them are recorded, and DeleteLevelCheckpoint forgets the records of one level's checkpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;

public class CheckpointManager
{
    private static CheckpointManager instance;
    private Dictionary<int, Checkpoint> checkpointDic;

    private CheckpointManager()
    {
        checkpointDic = new Dictionary<int, Checkpoint>();
        string txt = Resources.Load<TextAsset>("Data/CheckpointData").text;
        List<Checkpoint> datalist = JsonConvert.DeserializeObject<List<Checkpoint>>(txt);
        foreach (var item in datalist)
        {
            checkpointDic.Add(item.ID, item);
        }
    }

    public static CheckpointManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CheckpointManager();
            }
            return instance;
        }
    }

    public Checkpoint GetCheckpoint(int id)
    {
        if (checkpointDic.ContainsKey(id))
        {
            return checkpointDic[id];
        }
        return null;
    }

    public void UpdateChackpoint(int sentenceID)
    {
        foreach (var item in checkpointDic.Values)
        {
            if (item.SentenceIDs.Contains(sentenceID))
            {
                PlayerPrefs.SetInt(item.Key(sentenceID), 1);
            }
        }
    }

    /// <summary>
    /// The highest of the given IDs that is reached: 0, or an ID with no checkpoint, needs nothing,
    /// any other needs IsAllClear. -1 when none is reached.
    /// </summary>
    public int GetClosedCheckpoint(List<int> checkpointIDs)
    {
        int latestID = -1;
        foreach (int id in checkpointIDs)
        {
            Checkpoint checkpoint = GetCheckpoint(id);
            if ((checkpoint == null || checkpoint.IsAllClear) && id > latestID)
            {
                latestID = id;
            }
        }
        return latestID;
    }

    public void DeleteLevelCheckpoint(int level)
    {
        foreach (var item in checkpointDic.Values.Where(n => n.Level == level))
        {
            foreach (int sentenceID in item.SentenceIDs)
            {
                PlayerPrefs.DeleteKey(item.Key(sentenceID));
            }
        }
    }

    public class Checkpoint
    {
        [JsonProperty]
        private string id;
        [JsonProperty]
        private string level;
        /// <summary>
        /// Comma-separated sentence IDs, all of which must be viewed.
        /// </summary>
        [JsonProperty]
        private string RequireSentenceIDs;

        public int ID
        {
            get { return Convert.ToInt32(id); }
        }

        public int Level
        {
            get { return Convert.ToInt32(level); }
        }

        public List<int> SentenceIDs
        {
            get { return RequireSentenceIDs.Split(',').Where(n => n != string.Empty).Select(n => Convert.ToInt32(n)).ToList(); }
        }

        public bool IsAllClear
        {
            get { return SentenceIDs.All(n => PlayerPrefs.GetInt(Key(n), 0) == 1); }
        }

        public string Key(int sentenceID)
        {
            return "Checkpoint" + ID + "_" + sentenceID;
        }
    }
}
