/*
 * Shows a dialog that can wipe saved progress. Start finds the buttons under root, pops root in
 * with a scale tween, sends all three buttons to Click and fills the labels from otherInfo. Click
 * always plays the button sound and shrinks the panel away, and the yes button first resets data
 * and goes home. The reset methods are static, so restartPanel can reuse them without this dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class reData : MonoBehaviour
{
    Transform close_btn, root;
    Transform cancel_btn;
    Transform YES_btn;
    Text te1 ,te2;
    // Use this for initialization
    void Start()
    {
        close_btn = transform.Find("root/close");
        cancel_btn = transform.Find("root/quxiao");
        YES_btn = transform.Find("root/yes");
        root = transform.Find("root");
        te1 = root.Find("Text").GetComponent<Text>();
        te2 = root.Find("Text1").GetComponent<Text>();

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(cancel_btn, Click);
        NewEventInterface.AddOnEvent(close_btn, Click);
        NewEventInterface.AddOnEvent(YES_btn, Click);

        te1.text = otherInfo.getInfo(36);
        te2.text = otherInfo.getInfo(9);
        YES_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(10);
        cancel_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(11);
    }

    void Click(Transform tr)
    {
        // Only the yes button resets data. Cancel, close and yes all fall through to the close
        // animation below.
        if (tr == YES_btn)
        {

            clearAllData();

            GameManager.GetInstance().goHome(string.Empty);
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // The object is destroyed from OnKill, so it stays in the scene until the 0.4 second
        // shrink tween is killed, which DOTween does on completion by default.
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(()=> {
            
            Destroy(gameObject);

        });
    }

    public static void clearAllData()
    {
        // PlayerPrefs are cleared first. Then SQLManager.DeleAll runs once per loop pass,
        // GameManager.Max_level times in total.
        clearUnityData();
        for (int i = 0; i < GameManager.Max_level; i++)
        {
            SQLManager.GetInstance().DeleAll();
        }

    }
    public static void clearUnityData()
    {
        // These two keys hold comma-separated lists of other key names, so deleKeysData removes
        // the listed keys as well as the list itself.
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
        // For level index 0 this removes new_showPage1 and PageOpOver1_0 through PageOpOver1_199.
        // Page keys at index 200 or above are not touched.
        for (int i = 0; i < GameManager.Max_level; i++)
        {
            PlayerPrefs.DeleteKey("new_showPage" + (i + 1));
            for (int j = 0; j < 200; j++)
            {

                PlayerPrefs.DeleteKey("PageOpOver" + (i + 1) + "_" + j);
            }
        }
        for (int i = 0; i < GameManager.Max_level; i++)
        {
            PlayerPrefs.DeleteKey("curScene_" + (i + 1));
            PlayerPrefs.DeleteKey("curSceneTX_" + (i + 1));
            // Index 6 is skipped, so levelUnlock7 survives the reset while every other levelUnlock
            // key up to Max_level is deleted.
            if (i != 6)
            {
                PlayerPrefs.DeleteKey("levelUnlock" + (i + 1));
            }

        }
        PlayerPrefs.DeleteKey("curLevel");
        PlayerPrefs.DeleteKey("curPassLevel");
        for (int i = 1; i < 8; i++)
        {
            PlayerPrefs.DeleteKey("g1_blq_" + i);

        }
        GameManager.GetInstance().deleAllEvent();

        // Removes pos_scene1_1 through pos_scene19_3: 19 scene numbers times 3 suffixes, 57 keys.
        for (int i = 1; i < 4; i++)
        {
            for (int j = 1; j < 20; j++)
            {
                PlayerPrefs.DeleteKey("pos_scene" + j + "_" + i);
            }
        }

    }

  
    /// <summary>
    /// Example: if allTownKey holds a,b this deletes a, b and then allTownKey. When nothing is
    /// stored, only the list key is deleted.
    /// </summary>
    static void deleKeysData(string data)
    {
        string datas = PlayerPrefs.GetString(data, string.Empty);
        if (datas != string.Empty)
        {
            string[] keys = datas.Split(',');

            for (int i = 0; i < keys.Length; i++)
            {
                PlayerPrefs.DeleteKey(keys[i]);
            }
        }
        PlayerPrefs.DeleteKey(data);
    }
}
