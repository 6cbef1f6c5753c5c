/*
 * Runs the base enable logic, then stores startTalkOne as 1 in PlayerPrefs.
 */
using UnityEngine;


/// <summary>
/// 这个是强国兴起的第一个特殊情况
/// </summary>
public class Qgxq1 : baseGuizi
{
    

    private void OnEnable()
    {
        base.OnEnable();
        PlayerPrefs.SetInt("startTalkOne", 1);
    }

}
