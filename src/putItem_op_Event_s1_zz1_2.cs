/*
 * Accepts one of several listed items on the child "click" and chooses, from the item's name,
 * which object the open step will show. The chosen object is written into entry 0 of 完成后要打开的物体列表.
 * onOpen runs 0.5 seconds later, when the flying clone reaches the click target, or at once
 * without putFlyAnim. Click has no isOver check, so GetCanOp is the only guard against repeated
 * placements, and nothing is written to SQLManager.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 关键是把具体修改的数据放到全局安全区（sql） 
/// </summary>
public class putItem_op_Event_s1_zz1_2 : baseGuizi
{
    Transform click_btn;

    [Header("使用道具的名字")]
    public string[] useItems;
    [Header("使用道具后不销毁道具")]
    public bool 不销毁道具;

    bool isOver;
    public bool putFlyAnim;
    public GameObject noNothingToPutOBJ;

    System.Collections.ArrayList useList = new System.Collections.ArrayList();

    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;

    public bool IsButtonClick;

    public event EventHandler cantOPEvent;

    /// <summary>
    /// Candidate objects to show, picked in Click by the name of the placed item.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;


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
    /// Builds the key from the item name plus putItem_itemKey, or plus saveOpenInfoKey when
    /// putItem_itemKey is empty.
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

                string key = string.Empty;
                // The full and half variants of each container map to the same object. A name
                // outside these cases leaves entry 0 unchanged.
                if (selectOBJ.name == "g2_s10_300Can")
                {
                    完成后要打开的物体列表[0] = this.item1;
                }
                else if (selectOBJ.name == "g2_s10_300Shampoo")
                {
                    完成后要打开的物体列表[0] = this.item2;
                }
                else if (selectOBJ.name == "g2_s10_FullCan" || selectOBJ.name == "g2_s10_HalfCan")
                {
                    完成后要打开的物体列表[0] = this.item3;
                }
                else if (selectOBJ.name == "g2_s10_FullShampooBottle" || selectOBJ.name == "g2_s10_HalfShampooBottle")
                {
                    完成后要打开的物体列表[0] = this.item4;
                }


                
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");


                // With putFlyAnim, onOpen is called from this timer when the clone arrives;
                // without it, at once.
                if (putFlyAnim)
                {
                    Transform itemNeedToMove = selectOBJ.transform.Find("daoju");
                    Transform ItemClone = Instantiate(itemNeedToMove, itemNeedToMove.position, itemNeedToMove.rotation, itemNeedToMove.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);

                    timerManager.GetInstance().addTimer(0.5f, delegate (int timerID, object userData){
                        onOpen();
                    });

                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() => { DestroyObject(ItemClone.gameObject); });
                }
                else
                {
                    onOpen();
                }


                // The item leaves the inventory unless 不销毁道具 is set.
                if (不销毁道具 == false)
                {
                    gameSceneManager.instance.useItem(selectOBJ.name, true);//自动使用并销毁
                }

            }
            else
            {
                // When the selected item is missing or not listed, clickEvent fires and
                // noNothingToPutOBJ, if assigned, is shown.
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


    public event EventHandler clickEvent;
    public delegate void EventHandler();
}
