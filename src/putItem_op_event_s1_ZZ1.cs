/*
 * Handles a single drop target: the child "click" accepts the selected inventory item when its
 * name is in useItems, and the matching child of "itemRoot" is shown. Each accepted item is saved
 * as a true flag under a key built by GetPutItemSaveKey. Start uses those flags to re-show placed
 * items and, through isPut, to mark the target finished. After a placement, either at once or
 * after the flying clone lands in showPutItem, onOpen runs, delayed when animPut is set. Once
 * isOver is true, every click is ignored.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 关键是把具体修改的数据放到全局安全区（sql） 
/// </summary>
public class putItem_op_event_s1_zz1 : baseGuizi
{
    Transform click_btn;

    Transform itemRoot;

    [Header("使用道具的名字")]
    public string[] useItems;
    [Header("使用道具后不销毁道具")]
    public bool 不销毁道具;

    bool isOver;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;

    /// <summary>
    /// Holds a copy of useItems so Click can match the selected name exactly.
    /// </summary>
    System.Collections.ArrayList useList = new System.Collections.ArrayList();

    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;

    public bool IsButtonClick;

    public event EventHandler cantOPEvent;

    void Start()
    {
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");

        if (IsButtonClick)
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


        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);

            string key = GetPutItemSaveKey(useItems[i]);
            // Empty entries are skipped. A saved true flag re-shows the child named after the
            // item, so each useItems name needs a matching child under itemRoot.
            if (useItems[i] != string.Empty && SQLManager.GetInstance().GetPutItemState(key, LevelInGame, sceneInGame))
            {
                itemRoot.Find(useItems[i]).gameObject.SetActive(true);
            }

        }

        // Must run after the restore loop, since it reads which children are active.
        isPut();
    }

    /// <summary>
    /// Appends putItem_itemKey to the item name, or saveOpenInfoKey when putItem_itemKey is empty.
    /// For example, item cup with putItem_itemKey _2 gives cup_2, so the same item can be tracked
    /// separately in different places.
    /// </summary>
    string GetPutItemSaveKey(string key)
    {
        string saveKey = key;

        if (putItem_itemKey == string.Empty)
        {
            if (saveOpenInfoKey != string.Empty)
                saveKey += saveOpenInfoKey;
        }
        else
            saveKey += putItem_itemKey;

        return saveKey;
    }

    /// <summary>
    /// Any active child means an item is already placed, which sets isOver and disables further
    /// clicks.
    /// </summary>
    void isPut()
    {
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (itemRoot.GetChild(i).gameObject.activeSelf)
            {
                isOver = true;
            }
        }
    }

    void Click(Transform tr)
    {
        if (isOver)
            return;
        if (tr == click_btn)
        {//点击的是放置道具



            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();

            if (selectOBJ != null && useList.Contains(selectOBJ.name))
            {
                //防止重复点击
                if (GetCanOp() == false)
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }

                string key = GetPutItemSaveKey(selectOBJ.name);
                // An item already saved under this key is not placed again.
                if (SQLManager.GetInstance().GetPutItemState(key, LevelInGame, sceneInGame))
                    return;
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");


                // Set before any animation so clicks made during the flight or pop-in are dropped.
                isOver = true;

                if (putFlyAnim)
                {
                    // The selected object must have a child named daoju. A copy of it keeps its
                    // world position under uiManager's transform, flies to click_btn over 0.5
                    // seconds and is destroyed when its tween is killed. showPutItem reveals the
                    // slot item at the same moment.
                    Transform itemNeedToMove = selectOBJ.transform.Find("daoju");
                    Transform ItemClone = Instantiate(itemNeedToMove, itemNeedToMove.position, itemNeedToMove.rotation, itemNeedToMove.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);
                    timerManager.GetInstance().addTimer(0.5f, showPutItem, itemRoot.Find(selectOBJ.name));

                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() => { DestroyObject(ItemClone.gameObject); });
                }
                else
                {
                    itemRoot.Find(selectOBJ.name).gameObject.SetActive(true);

                    if (animPut)
                    {
                        if (itemRoot.Find(selectOBJ.name).GetComponent<Image>() != null)
                        {
                            itemRoot.Find(selectOBJ.name).GetComponent<Image>().DOFade(0, 0);
                            itemRoot.Find(selectOBJ.name).DOScale(0, 0);
                            itemRoot.Find(selectOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                            itemRoot.Find(selectOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);
                        }
                    }

                }
                // With putFlyAnim, the completion check happens in showPutItem instead, after the
                // item lands.
                if (putFlyAnim == false && checkIsOk())
                {
                    if (animPut)
                    {
                        timerManager.GetInstance().addTimer(0.5f, over);
                    }
                    else
                    {
                        onOpen();
                        isOver = true;
                    }
                }


                if (不销毁道具 == false)
                {
                    gameSceneManager.instance.useItem(selectOBJ.name, true);//自动使用并销毁
                }

                // The flag is written at once, even while the clone is still flying.
                SQLManager.GetInstance().ChangePutItemState(key, LevelInGame, sceneInGame, true);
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

    /// <summary>
    /// Timer callback that receives the slot child as userData. It repeats the pop-in and
    /// completion steps that the non-flying path runs inline.
    /// </summary>
    void showPutItem(int id, object userData)
    {
        Transform tr;
        tr = (Transform)userData;
        tr.gameObject.SetActive(true);

        if (animPut)
        {
            if (tr.GetComponent<Image>() != null)
            {
                tr.GetComponent<Image>().DOFade(0, 0);
                tr.DOScale(0, 0);
                tr.DOScale(1, 0.3f).SetEase(Ease.OutBack);
                tr.GetComponent<Image>().DOFade(1, 0.3f);
            }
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

    //可以扩展功能
    void over(int ID, object obj)
    {
        onOpen();
        isOver = true;
    }


    /// <summary>
    /// Always true, so one accepted item completes this target.
    /// </summary>
    bool checkIsOk()
    {

        return true;
    }

    public event EventHandler clickEvent;
    public delegate void EventHandler();
}
