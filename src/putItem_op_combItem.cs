/*
 * Lets the player place selected items into slots under an "itemRoot" child by clicking a "click"
 * child. Start parses the comma list of accepted names, and initItem shows the slots that
 * SQLManager records as placed. A click with an accepted, unplaced item saves it and reveals its
 * slot, either directly or after a flying copy, and optionally with a fade and scale tween. Once
 * every itemRoot child is active, onOpen runs and isOver is set. Other clicks raise clickEvent and
 * may show noNothingToPutOBJ.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// 放道具的一套方法
/// </summary>
public class putItem_op_combItem : baseGuizi
{
    Transform click_btn;
    Transform itemRoot;

    [Tooltip("使用道具的名字")]
    public string useItems;
    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;
    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;
    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    public bool putFlyAnim;
    public bool animPut;//自己动画执行

    public GameObject noNothingToPutOBJ;

    bool init;

    public delegate void EventHandler();

    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;

    /// <summary>
    /// Holds the names from useItems; only a selected item whose name is in this list can be
    /// placed.
    /// </summary>
    ArrayList useList = new ArrayList();

    private void Start()
    {
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        NewEventInterface.AddOnEvent(click_btn, Click);

        // Example: "key,ring" gives {"key","ring"}; an empty useItems gives one empty-string
        // entry.
        string[] useNames = useItems.Split(',');
        for (int i = 0; i < useNames.Length; i++)
        {
            useList.Add(useNames[i]);
        }
        initItem();

        // Set after the first initItem, so OnEnable refreshes the slots only on later enables,
        // once Start has filled useList and itemRoot.
        init = true;
    }

    private void OnEnable()
    {
        base.OnEnable();
        if (init)
        {
            initItem();
        }
    }

    private void initItem()
    {
        GameObject go = gameSceneManager.instance.GetSelectOBJ();

        // With nothing selected, aotoClose is scheduled with zero delay; the slots are still
        // refreshed below.
        if (go == null)
        {
            timerManager.GetInstance().addTimer(0, aotoClose, transform);
        }


        for (int i = 0; i < itemRoot.childCount; i++)
        {
            // A placed item stays shown; the selected item is shown only when it is not one to place.
            if (go != null && itemRoot.GetChild(i).name == go.name && !useList.Contains(go.name)
                || SQLManager.GetInstance().GetPutItemState(itemRoot.GetChild(i).name, LevelInGame, sceneInGame))
            {
                itemRoot.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                itemRoot.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    private void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        if (tr == click_btn)
        {
            GameObject go = gameSceneManager.instance.GetSelectOBJ();

            if (go != null && useList.Contains(go.name))
            {
                // Each accepted name needs a matching child under itemRoot; if that child is
                // already active, this item was placed before and the click does nothing.
                if (itemRoot.Find(go.name).gameObject.activeSelf)
                {//已经穿戴过
                    return;
                }
                if (!GetCanOp())
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }

                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

                if (putFlyAnim)
                {//飞行动画
                    Transform daoju = go.transform.Find("daoju");

                    // The copy is created under the UI manager and then reparented here with its
                    // world position kept, so DOLocalMove to click_btn.localPosition is measured
                    // in this object's space.
                    Transform ItemClone = Instantiate(daoju, daoju.position, daoju.rotation, uiManager.instance.transform);
                    ItemClone.SetParent(transform, true);

                    // showPutItem reveals the slot after 0.5 s, the same length as the flight, and
                    // checks for completion there.
                    timerManager.GetInstance().addTimer(0.5f, showPutItem, itemRoot.Find(go.name));

                    ItemClone.DOLocalMove(click_btn.localPosition, 0.5f).OnKill(() =>
                    {
                        Destroy(ItemClone.gameObject);
                    });
                }
                else
                {

                    itemRoot.Find(go.name).gameObject.SetActive(true);

                    if (animPut && itemRoot.Find(go.name).GetComponent<Image>() != null)
                    {//动态
                        // The zero-length tweens set alpha and scale to 0 at once; the 0.3 s
                        // tweens then bring both to 1 with an overshoot ease.
                        itemRoot.Find(go.name).GetComponent<Image>().DOFade(0, 0);
                        itemRoot.Find(go.name).DOScale(0, 0);
                        itemRoot.Find(go.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(go.name).GetComponent<Image>().DOFade(1, 0.3f);
                    }

                }

                // Placement is saved before the completion check, so initItem shows this slot on
                // later enables.
                SQLManager.GetInstance().ChangePutItemState(go.name, LevelInGame, sceneInGame, true);
                // In the flying case the slot is still inactive at this point, so completion is
                // left to showPutItem.
                if (!putFlyAnim && checkIsOk())
                {
                    if (animPut)
                    {
                        // Completion waits 0.5 s so the 0.3 s grow-in can finish first.
                        timerManager.GetInstance().addTimer(0.5f, over);
                    }
                    else
                    {
                        onOpen();
                        isOver = true;
                    }
                }

                // The item is consumed unless 不销毁道具 is set or its name is "g1_chuizi".
                if (!不销毁道具 && go.name != "g1_chuizi")
                {
                    gameSceneManager.instance.useItem(go.name, true);
                }
            }
            else
            {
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

    private void showPutItem(int id, object userData)
    {
        // userData is the slot Transform passed when the timer was scheduled in Click.
        Transform tr = (Transform)userData;
        tr.gameObject.SetActive(true);
        if (animPut && tr.GetComponent<Image>() != null)
        {//动态
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.DOScale(0, 0);
            tr.DOScale(1, 0.3f).SetEase(Ease.OutBack);
            tr.GetComponent<Image>().DOFade(1, 0.3f);
        }

        if (checkIsOk())
        {
            if (animPut)
            {
                timerManager.GetInstance().addTimer(0.3f, over);
            }
            else
            {
                onOpen();
                isOver = true;
            }
        }
    }

    void over(int ID, object obj)
    {
        onOpen();
        isOver = true;
    }


    /// <summary>
    /// Returns true only when every child of itemRoot is active; an empty itemRoot also returns
    /// true.
    /// </summary>
    private bool checkIsOk()
    {
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (!itemRoot.GetChild(i).gameObject.activeSelf)
            {
                return false;
            }
        }
        return true;
    }

}
