/*
 * Lets the player fill and empty up to five numbered slots under itemRoot, with each slot holding
 * one child for every item it can show. Start reloads the saved layout, a comma list with 'null'
 * for an empty slot, and hooks buttons btn/1 onward, one for each useItems entry. A click on a
 * filled slot gives its item back through getItem, which receives a grandchild of the item. A
 * click on an empty slot places the selected item. Every change is saved by checkIsOk, and a
 * layout equal to useItems runs onOpen.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class putItem_op_canGet2 : baseGuizi
{

    Transform click_btn1;
    Transform click_btn2;
    Transform click_btn3;
    Transform click_btn4;
    Transform click_btn5;
    Transform itemRoot;

    /// <summary>
    /// The entries of useItems give the required content of each slot in order, with 'null' for a
    /// slot that must stay empty; their count also sets how many buttons are hooked.
    /// </summary>
    [TooltipAttribute("使用道具的名字")]
    public string useItems;
    [HeaderAttribute("如果有默认值就填写，格式(那一个空位有道具就些道具名字，没有用null来补)item1Name,null,null,item2Name,null")]
    public string defValue;

    [TooltipAttribute("使用的道具所包含的字符串")]
    public string callUseItemMethod;

    [TooltipAttribute("使用道具后不销毁道具")]
    public bool 不销毁道具;

    /// <summary>
    /// When true, Click ignores every slot, whether it was set by opening or beforehand.
    /// </summary>
    [TooltipAttribute("使用道具后不销毁道具")]
    public bool isOver;

    public bool animPut;
    /// <summary>
    /// The save key for this slot layout, combined with LevelInGame and sceneInGame when loading
    /// and saving.
    /// </summary>
    public string saveCanGetPutOpIndex;
    int itemCount;

    /// <summary>
    /// Set for 0.3 s after each accepted slot click by the timer in useItem, so quick repeat clicks
    /// are dropped.
    /// </summary>
    bool isCanNotOP;

    // Use this for initialization
    void Start()
    {

        setLevelInGame();
        itemRoot = transform.Find("itemRoot");
        string str = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, defValue);
        print(str);
        string[] putedItem = str.Split(new char[] { ',' });
        // Slots are restored only when the saved entry count matches the slot count; with 'null,b'
        // over two slots, only slot 2 and its child b are shown.
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (putedItem.Length == itemRoot.childCount)
            {
                if (putedItem[i] != "null")
                {
                    itemRoot.GetChild(i).gameObject.SetActive(true);
                    itemRoot.GetChild(i).Find(putedItem[i]).gameObject.SetActive(true);
                }
            }

        }
        itemCount = useItems.Split(new char[] { ',' }).Length;


        // One button is hooked per useItems entry, up to five; with six or more entries no button
        // is hooked.
        switch (itemCount)
        {
            case 1:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click);
                break;
            case 2:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click);
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click);
                break;
            case 3:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click);
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click);
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click);

                break;
            case 4:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click);
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click);
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click);
                click_btn4 = transform.Find("btn/4");
                NewEventInterface.AddOnEvent(click_btn4, Click);
                break;
            case 5:
                click_btn1 = transform.Find("btn/1");
                NewEventInterface.AddOnEvent(click_btn1, Click);
                click_btn2 = transform.Find("btn/2");
                NewEventInterface.AddOnEvent(click_btn2, Click);
                click_btn3 = transform.Find("btn/3");
                NewEventInterface.AddOnEvent(click_btn3, Click);
                click_btn4 = transform.Find("btn/4");
                NewEventInterface.AddOnEvent(click_btn4, Click);
                click_btn5 = transform.Find("btn/5");
                NewEventInterface.AddOnEvent(click_btn5, Click);

                break;

        }

    }

    private void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        // index is the slot number, counting from 1, of the clicked button; a value of 0 means no
        // hooked button matched and nothing happens.
        int index = 0;
        if (tr == click_btn1)
        {
            index = 1;
        }
        else if (tr == click_btn2)
        {
            index = 2;
        }
        else if (tr == click_btn3)
        {
            index = 3;
        }
        else if (tr == click_btn4)
        {
            index = 4;
        }
        else if (tr == click_btn5)
        {
            index = 5;
        }
        if (index != 0)
        {
            useItem(index);
        }

    }
    public delegate void EventHandler();
    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;

    /// <summary>
    /// The first active child is the item shown in the slot; the method returns null if the slot
    /// shows none.
    /// </summary>
    Transform GetItemName(Transform tr)
    {
        for (int i = 0; i < tr.childCount; i++)
        {
            if (tr.GetChild(i).gameObject.activeSelf)
            {
                return tr.GetChild(i);
            }
        }
        return null;
    }
    void useItem(int itemRootIndex)
    {

        if (isCanNotOP)
        {
            return;
        }
        isCanNotOP = true;
        timerManager.GetInstance().addTimer(0.3f, delegate(int timerID,object userData) { isCanNotOP = false; });
        //一个GameObject 里找
        Transform btnTr = itemRoot.Find(itemRootIndex + string.Empty);

        // A filled slot is emptied and its item returned; the result of checkIsOk is not used
        // here, so an emptying click only saves and never opens the set.
        if (btnTr.gameObject.activeSelf)
        {

            Transform tr = GetItemName(btnTr);

            if (tr == null)
            {
                print("拾取道具为空！！！");
                return;
            }
            // getItem receives the item's first child's first child, so each item object needs at
            // least two levels of children; the name passed is the item's own.
            gameSceneManager.instance.getItem(tr.GetChild(0).GetChild(0), tr.name, 1);

            tr.gameObject.SetActive(false);
            btnTr.gameObject.SetActive(false);

            checkIsOk();
        }
        else
        {
            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();
            // A selection passes when its name is one of the entries of useItems, and itemRoot.Find
            // then needs an exact child name.
            if (selectOBJ != null && Array.IndexOf(useItems.Split(','), selectOBJ.name) >= 0)
            {
                if (!GetCanOp())
                {
                    if (cantOPEvent!=null) { cantOPEvent(); }
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/" + "btnCommon");

                // Looked up as 'slot/item', such as '3/apple', so every slot carries a child for
                // each item that may be placed in it.
                Transform tr = itemRoot.Find(itemRootIndex + "/" + selectOBJ.name);
                btnTr.gameObject.SetActive(true);
                tr.gameObject.SetActive(true);
                if (animPut && tr.GetComponent<Image>() != null)
                {
                    tr.GetComponent<Image>().DOFade(0, 0);
                    tr.DOScale(0, 0);
                    tr.DOScale(1, 0.3f).SetEase(Ease.OutBack);
                    tr.GetComponent<Image>().DOFade(1, 0.3f);
                }


                // The layout is saved here on every placement; with animPut, onOpen follows after
                // 0.3 s, once the pop-in has run.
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
                // Unless 不销毁道具 is set, the item is consumed; emptying the slot later gives it
                // back.
                if (!不销毁道具)
                {
                    gameSceneManager.instance.useItem(selectOBJ.name, true);
                }

            }
            else
            {
                // An empty slot clicked with no fitting selection only raises clickEvent.
                if (clickEvent != null) { clickEvent(); }
            }
        }

    }
    private void over(int ID, object obj)
    {
        onOpen();

        isOver = true;
    }
    /// <summary>
    /// Joins one entry per slot, 'null' when the slot is inactive and the active item's name
    /// otherwise, saves the result and compares it to useItems; a filled slot 1 with apple and an
    /// empty slot 2 give 'apple,null'.
    /// </summary>
    bool checkIsOk()
    {
        string saveItemName = string.Empty;
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (!itemRoot.GetChild(i).gameObject.activeSelf)
            {
                if (saveItemName == string.Empty)
                {
                    saveItemName = "null";
                }
                else
                {
                    saveItemName = saveItemName + ",null";
                }

            }
            else
            {
                if (saveItemName == string.Empty)
                {
                    saveItemName = GetItemName(itemRoot.GetChild(i)).name;
                }
                else
                {
                    saveItemName = saveItemName + "," + GetItemName(itemRoot.GetChild(i)).name;
                }
            }
        }
        print(saveItemName + "------");
        setLevelInGame();
        SQLManager.GetInstance().ChangePutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, saveItemName);

        if (saveItemName != useItems)
        {
            return false;
        }

        return true;

    }
}
