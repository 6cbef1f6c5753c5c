/*
 * At Start, sets the PlayerPrefs flag "end_a" to 1 when the current level is 1 and "end_B"
 * otherwise; the two keys differ in letter case.
 */
using System.Diagnostics.Tracing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;

public class showAllGoodEnd : baseGuizi
{
    int level;
    void Start()
    {
        level = GameManager.GetInstance().GetCurLevel();
        if (level == 1)
        {
            PlayerPrefs.SetInt("end_a", 1);
        }
        else
        {
            PlayerPrefs.SetInt("end_B", 1);

        }
    }

    void OnEnable()
    {
        // 调用：此组件的父类的当前方法
        base.OnEnable();
    }

    /// <summary>
    /// 组件被绑定时调用当前方法
    /// </summary>
    void Awake()
    {
        // 调用：此组件的父类的当前方法
        base.Awake();
    }

}
