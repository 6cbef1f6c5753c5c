/*
 * Accepts only a selected object named "g1_s11_knnp". Clicking the "click" child flies a copy of
 * its "daoju" icon to the button, and when that flight ends it calls onOpen and consumes the item.
 * A two-second cooldown blocks repeat uses, and nothing is saved, so the action can repeat after
 * the cooldown.
 */
using DG.Tweening;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class s11_putItem_op_kongnaip : baseGuizi
{
    private Transform click_btn;

    [Header("使用道具的名字")]
    public string useItem;

    private bool isOver = false;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;
    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;
    public bool IsButtonClick;
    /// <summary>
    /// Cleared on each accepted click and set back by a two-second timer.
    /// </summary>
    bool canUse = true;
    #region 胶水解 游戏内代码

    public delegate void EventHandler();

    [HideEvent("cantOperateEvent", "不可操作事件")]
    public event EventHandler cantOPEvent;

    // END：游戏内代码

    #endregion


    void Start()
    {
        click_btn = transform.Find("click");
        // A Button is added when missing so the handler can be bound to its click event.
        if (IsButtonClick == true)
        {
            if (click_btn.GetComponent<Button>() == null)
            {
                click_btn.gameObject.AddComponent<Button>();
            }
            NewEventInterface.AddOnEvent(click_btn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(click_btn, Click);
        }
    }

    void Click(Transform tr)
    {
        if (isOver == true)
        {
            return;
        }
        if (tr == click_btn)
        {
            GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();

            if (seleOBJ != null && "g1_s11_knnp" == seleOBJ.name)
            {
                if (GetCanOp() == false)
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }
                // Clicks within two seconds of an accepted one are ignored without raising any
                // event.
                if (canUse == false)
                {
                    return;
                }
                canUse = false;
                timerManager.GetInstance().addTimer(2, (timerID, userData) =>
                {
                    canUse = true;
                });

                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                //飞的动画
                Transform daoju = seleOBJ.transform.Find("daoju");
                Transform ItemClone = Instantiate(daoju, daoju.position, daoju.rotation, daoju.parent);
                ItemClone.SetParent(uiManager.instance.transform, true);
                // OnKill also runs on the automatic kill after completion, so onOpen and the item
                // use happen when the copy reaches the button, about 0.5 s after the click.
                ItemClone.DOMove(click_btn.position, 0.5f).OnKill(delegate
                {
                    onOpen();
                    gameSceneManager.instance.useItem(seleOBJ.name, true);
                    DestroyObject(ItemClone.gameObject);
                });
            }
            else
            {
                // Any other click raises clickEvent and shows noNothingToPutOBJ if it is set.
                if (clickEvent != null)
                {
                    clickEvent();
                }
                if (noNothingToPutOBJ != null)
                {
                    noNothingToPutOBJ.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 检测到单击事件就发送一次
    /// </summary>
    [HideEvent("clickEvent", "点击事件")]
    public event EventHandler clickEvent;
    // END：游戏内代码


}
