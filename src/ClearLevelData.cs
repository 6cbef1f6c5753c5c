/*
 * Completion action that either wipes one level's saved progress or reloads that level, depending
 * on Clear. Wiping removes the level's PlayerPrefs keys, then its SQL data and its checkpoint. The
 * other helpers delete broader progress keys, some of which are stored as comma-separated lists of
 * further key names.
 */
using System.Threading.Tasks;
using UnityEngine;

public class ClearLevelData : MiniGameCompleteAction
{
    public bool  Clear;
    public int level;
    

    /// <summary>
    /// SendClearLevel can overwrite level, so the level wiped or loaded here is whatever value was
    /// last written into it.
    /// </summary>
    public async override Task OnComplete()
    {
        if (Clear)
        {
            this.clearSingleLevel(level);

            SQLManager.GetInstance().DeleAllData(level);
            CheckpointManager.Instance.DeleteLevelCheckpoint(level);
        }
        else
        {
            GameManager.GetInstance().loadLevel(level);
        }
       



    }
    void clearUnityData()
    {
        deleKeysData("allTownKey");
        deleKeysData("taskManagerText");
        PlayerPrefs.DeleteKey("goldCount");
        PlayerPrefs.DeleteKey("MainMuisc");
        PlayerPrefs.DeleteKey("TownPos");
        PlayerPrefs.DeleteKey("PlayerPos");
        PlayerPrefs.DeleteKey("deadTimer");
        PlayerPrefs.DeleteKey("s16Position");
        PlayerPrefs.DeleteKey("s5Position");
        PlayerPrefs.DeleteKey("s6Position");
        PlayerPrefs.DeleteKey("g1_showDJS");
        PlayerPrefs.DeleteKey("IsPassOver");
        PlayerPrefs.DeleteKey("IsPassOver_7");
        PlayerPrefs.DeleteKey("startTalkOne");
        for (int i =0; i< GameManager.Max_level;i++)
        {
          
            PlayerPrefs.DeleteKey(" new_showPage" + i);
            for (int j = 0; j < 200; j++)
            {
                PlayerPrefs.DeleteKey("PageOpOver" + i+"_"+j);
            }
        }
        for (int i = 0; i < GameManager.Max_level; i++)
        {
            PlayerPrefs.DeleteKey("curScene_" + (i+1));
            PlayerPrefs.DeleteKey("curSceneTX_" + (i+1));
            // The unlock flag for level 7 (i == 6) is kept, while the unlock flags of all other
            // levels are deleted.
            if (i!=6)
                PlayerPrefs.DeleteKey("levelUnlock" + (i+1));
        }
        PlayerPrefs.DeleteKey("curLevel");
        PlayerPrefs.DeleteKey("curPassLevel");
    
        for (int i =1; i < 8;i++)
        {
            PlayerPrefs.DeleteKey("g1_blq_" + i);
        }
        GameManager.GetInstance().deleAllEvent();
        for (int i = 1; i < 4; i++)
        {
            for (int j = 1; j < 20; j++)
            {
                PlayerPrefs.DeleteKey("pos_scene" +j+"_"+i);

            }
        }
        
    }
    void clearSingleLevel(int level)
    {
        PlayerPrefs.DeleteKey("curScene_" + level);
        PlayerPrefs.DeleteKey("curSceneTX_" + level);
        PlayerPrefs.DeleteKey("isPassLevel" + level);
        PlayerPrefs.DeleteKey("new_showPage" + level);
        // Up to 200 page entries are removed.
        for (int j = 0; j < 200; j++)
        {
            PlayerPrefs.DeleteKey("PageOpOver" + level + "_" + j);
        }
    }
    /// <summary>
    /// Deletes every key named in the comma-separated list stored under data, then deletes the list
    /// key itself. A missing or empty list only deletes the list key.
    /// </summary>
    void deleKeysData(string data)
    {
        string tempTaskData = PlayerPrefs.GetString(data, string.Empty);
        if(tempTaskData != string.Empty)
        {
            string[] allKeys = tempTaskData.Split(',');
            for (int i = 0; i < allKeys.Length; i++)
            {
                PlayerPrefs.DeleteKey(allKeys[i]);
            }
        }
        PlayerPrefs.DeleteKey(data);
    }
}
