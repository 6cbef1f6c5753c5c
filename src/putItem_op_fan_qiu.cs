/*
 * Accepts any item listed in useItems on the child "click" and consumes it unless 不销毁道具 is set. It
 * then records a true flag under the GetPutItemSaveKey key and calls onOpen. With putFlyAnim, the
 * open happens when a flying clone finishes its 0.5 second move. Otherwise it happens at once, or
 * 0.5 seconds later through over when animPut is set. Start only registers the handler and copies
 * useItems into useList.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 关键是把具体修改的数据放到全局安全区（sql） 
/// </summary>
public class putItem_op_fan_qiu : baseGuizi
{
    Transform click_btn;

    [Header("使用道具的名字")]
    public string[] useItems;
    [Header("使用道具后不销毁道具")]
    public bool 不销毁道具;

    bool isOver;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;

    System.Collections.ArrayList useList = new System.Collections.ArrayList();

    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;

    public bool IsButtonClick;


    public event EventHandler cantOPEvent;

    void Start()
    {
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
        }
    }



    /// <summary>
    /// Appends putItem_itemKey to the item name, or saveOpenInfoKey when putItem_itemKey is empty.
    /// For example, cup with putItem_itemKey _2 gives cup_2.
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

    void Click(Transform tr)
    {
        // isOver is set only on the non-flying paths, so after a flight this check still lets
        // clicks through.
        if (isOver)
            return;
        if (tr == click_btn)
        {//点击的是放置道具



            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();

            // The selected object must be non-null and exactly match a useItems name. Anything
            // else falls through to clickEvent and noNothingToPutOBJ.
            if (selectOBJ != null && useList.Contains(selectOBJ.name))
            {
                //防止重复点击
                if (GetCanOp() == false)
                {
                    // When GetCanOp refuses, cantOPEvent listeners are notified and nothing is
                    // placed or saved.
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }

                string key = GetPutItemSaveKey(selectOBJ.name);

                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");


                if (putFlyAnim)
                {
                    // Needs a child named daoju on the selected object. The copy keeps its world
                    // position under uiManager's transform while it moves to click_btn.
                    Transform itemNeedToMove = selectOBJ.transform.Find("daoju");
                    Transform ItemClone = Instantiate(itemNeedToMove, itemNeedToMove.position, itemNeedToMove.rotation, itemNeedToMove.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);
                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() => { onOpen(); DestroyObject(ItemClone.gameObject); });
                }

                // checkIsOk always returns true, so only putFlyAnim decides between this path and
                // the tween callback.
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

                // The flag is written even when the open is still waiting on a timer or tween.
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


    //可以扩展功能
    void over(int ID, object obj)
    {
        // Timer target for the delayed open. Setting isOver here ends further clicks.
        onOpen();
        isOver = true;
    }


    bool checkIsOk()
    {

        return true;
    }

    public event EventHandler clickEvent;
    public delegate void EventHandler();
}
