/*
 * On each enable, types the otherInfo string for TextID_ByOther into this Text with a DOTween
 * typing tween. The tween length is speed times the number of counted visible characters, and
 * onOpen runs when the tween is killed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Text.RegularExpressions;

public class readText : baseGuizi
{
    public int TextID_ByOther;
    /// <summary>
    /// 速度为 每个字符所耗费时间
    /// </summary>
    public float speed;
    Text talkText;

    Tweener ter;

    private void OnEnable()
    {
        base.OnEnable();
        talkText = transform.GetComponent<Text>();
        string str = otherInfo.getInfo(TextID_ByOther);
        int len = str.Length;
        int colorTagCount = 0;
        colorTagCount += Regex.Matches(str, "<color=#").Count;

        // Each "<color=#" match removes 23 from the count, and each listed punctuation mark
        // removes one more. Example: 40 characters with one tag and three marks gives 40−23−3 =
        // 14, so speed 0.1 makes a 1.4 s tween.
        len -= 23 * colorTagCount;
        int punctuationCount = 0;

        string[] yuefu = { ",", "，", "。", "！", "？" };

        for (int i = 0; i < yuefu.Length; i++)
        {
            punctuationCount += Regex.Matches(str, "" + yuefu[i]).Count;
        }
        len -= punctuationCount;

        float time = len * speed;

        talkText.text = string.Empty;

        if (ter != null)
        {
            // Killing the previous tween fires its OnKill, so onOpen also runs for text that was
            // interrupted by a re-enable.
            ter.Kill(false);
        }

        ter = talkText.DOText(str, time, true).OnKill(() =>
        {
            onOpen();
        });
    }

    void Update()
    {

    }
}
