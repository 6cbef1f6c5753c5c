/*
 * Adds taskName to a saved comma list of task names. Only when the saved state is lower than
 * taskState does it store taskState, show GameManager's update notice and call onOpen.
 */
using UnityEngine;

public class updataSJ : baseGuizi
{
    public string taskName;
    public int taskState;

    Transform showInfo;

    void Start()
    {
        regestKey();
        // The state is stored as a string, and a missing key reads as "0". Example: with "2"
        // saved, taskState 3 proceeds and taskState 2 returns.
        if (int.Parse(PlayerPrefs.GetString(taskName, "0")) >= taskState)
        {
            return;
        }

        PlayerPrefs.SetString(taskName, taskState + string.Empty);

        GameManager.GetInstance().showUpdataSJ();

        onOpen();
    }

    /// <summary>
    /// 注册这个任务ID以便以后要用
    /// </summary>
    private void regestKey()
    {
        string s = PlayerPrefs.GetString("taskManagerText", string.Empty);

        // Padding both sides with commas matches whole names only, so "ta" does not match "tab".
        if (("," + s + ",").Contains("," + taskName + ","))
        {
            return;
        }

        if (s == string.Empty)
        {
            s = taskName;
        }
        else
        {
            s = s + "," + taskName;
        }

        PlayerPrefs.SetString("taskManagerText", s);
    }

    void Update()
    {

    }
}
