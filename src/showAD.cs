/*
 * Scrolls content upward to local y = height at a constant speed, pauses while the mouse button is
 * held and resumes on release. Each of two buttons records its string in the comma-separated
 * PlayerPrefs value "CJManagerText" and hides both buttons. If either string is already recorded,
 * Start hides them.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class showAD : baseGuizi
{
    public Transform content;
    float height = 4531.1f;
    Tweener tweener;
    bool isStart = false;
    float targetPos;
    public float speed=20;

    public Transform zhichiBtn;
    public Transform guanwanBtn;
    public string zhichi_string;
    public string guanwanBtn_string;

    void Start()
    {
        // The duration is height / speed whatever the starting y, for example 4531.1 / 20 =
        // 226.555 s.
        tweener = content.DOLocalMoveY(height, height/ speed).SetEase(Ease.Linear);
        NewEventInterface.AddOnEvent(zhichiBtn, Click);
        NewEventInterface.AddOnEvent(guanwanBtn, Click);

        string tempStr = PlayerPrefs.GetString("CJManagerText", string.Empty);
        if (tempStr.Contains(zhichi_string)||tempStr.Contains(guanwanBtn_string))
        {
            zhichiBtn.gameObject.SetActive(false);
            guanwanBtn.gameObject.SetActive(false);
        }

        isStart = true;
    }

    /// <summary>
    /// Appends id_string unless the stored text already contains it as a substring; the first entry
    /// is stored without a comma.
    /// </summary>
    void regestKey(string id_string)
    {
        string result = PlayerPrefs.GetString("CJManagerText", string.Empty);
        if (result.Contains(id_string) == true)
        {
            return;
        }
        if (result == string.Empty)
        {
            result = id_string;
        }
        else
        {
            result += "," + id_string;
        }
        PlayerPrefs.SetString("CJManagerText", result);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        regestKey(tr == zhichiBtn ? zhichi_string : guanwanBtn_string);
        zhichiBtn.gameObject.SetActive(false);
        guanwanBtn.gameObject.SetActive(false);
    }


    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (tweener != null&&isStart==true)
            {
                tweener.Kill();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (isStart == false)
            {
                return;
            }
            if (tweener != null)
            {
                tweener.Kill();
            }
            // Resumes with the remaining distance over speed to keep the same rate: released at y
            // 2000 this gives (4531.1 - 2000) / 20 = 126.555 s.
            float heightTemp = content.localPosition.y - height;
            heightTemp = Mathf.Abs(heightTemp);
            tweener = content.DOLocalMoveY(height, heightTemp / speed).SetEase(Ease.Linear);
        }

    }
}
