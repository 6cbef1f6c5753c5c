/*
 * Manages a row of slots that each show at most one item. Clicking an empty slot places the
 * selected inventory item, and clicking a filled slot hands its item back to the inventory. Start
 * rebuilds the slots from a comma-separated save string, and every change rewrites that string
 * through checkIsOk. The puzzle completes when that string equals useItems exactly. onOpen is then
 * called if GetCanOp allows it, and isOver blocks further clicks.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 关键是把具体修改的数据放到全局安全区（sql） 
/// </summary>
public class putItem_op_canGet_s10OP : baseGuizi
{
    /// <summary>
    /// Slot i is itemRoots[i]. Each root has one child per placeable item, named like the item, and
    /// the root is active only while it shows one.
    /// </summary>
    public Transform[] itemRoots;
    public Transform[] click_btn;
    public Transform[] mask;



    [Tooltip("使用道具的名字")]
    public string useItems;

    [Header("如果有默认值就填写，格式(那一个空位有道具就些道具名字，没有用null来补)item1Name,null,null,item2Name,null")]
    public string defValue;

    [Tooltip("使用的道具所包含的字符串")]
    public string callUseItemMethod;

    [Tooltip("使用道具后不销毁道具")]
    public bool 不销毁道具;

    [Tooltip("使用道具后不销毁道具")]
    public bool isOver;
    public bool animPut;

    public string saveCanGetPutOpIndex;

    int itemCount;
    bool isCanNotOP;
    public event EventHandler cantOPEvent;

    void Start()
    {
        setLevelInGame();
        string save = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame,defValue);
        print(save);
        string[] saveStr = save.Split(',');


        for (int i = 0; i < itemRoots.Length; i++)
        {
            // Slots are restored only when the entry count matches the root count. For example,
            // with three roots, "a,null,b" shows root 0 with child a and root 2 with child b,
            // while a two-entry string restores nothing. Each saved name must exist as a child of
            // its root.
            if ((saveStr.Length == itemRoots.Length) && (saveStr[i] != "null"))
            {
                itemRoots[i].gameObject.SetActive(true);
                itemRoots[i].Find(saveStr[i]).gameObject.SetActive(true);
            }
        }



        itemCount = click_btn.Length;
        // Button i passes i as its argument, so click_btn[i] drives itemRoots[i]. There must be no
        // more buttons than roots.
        for (int i = 0; i < click_btn.Length; i++)
        {
            NewEventInterface.AddOnEvent(click_btn[i], Click, i);
        }

        for (int i = 0; i < mask.Length; i++)
        {
            NewEventInterface.AddOnEvent(mask[i], maskClick);
        }
    }
    void maskClick(Transform tr)
    {
    }

    void Click(Transform tr, object[] agrs)
    {
        if (isOver)
            return;


        int index = (int)agrs[0];

        useItem(index);
    }

    /// <summary>
    /// Returns the first active child, which is the item the slot shows, or null when none is
    /// active.
    /// </summary>
    Transform GetItemName(Transform tr)
    {
        for (int i = 0; i < tr.childCount; i++)
        {
            if (tr.GetChild(i).gameObject.activeSelf)
                return tr.GetChild(i);
        }

        return null;
    }

    void useItem(int itemRootIndex)
    {
        if (isCanNotOP)
            return;
        // The lock is set before either branch, so even a click that ends up rejected blocks
        // clicks for the next 0.3 seconds.
        isCanNotOP = true;
        timerManager.GetInstance().addTimer(0.3f, delegate (int timerID, object userData)
        {
            isCanNotOP = false;
        });


        Transform itemROOT = itemRoots[itemRootIndex];

        if (itemROOT.gameObject.activeSelf)
        {
            //取出
            Transform itemName = GetItemName(itemROOT);

            if (itemName == null)
            {
                print("拾取道具为空！！！");
                return;
            }

            gameSceneManager.instance.getItem(itemName, itemName.name, 1);

            itemName.gameObject.SetActive(false);
            itemROOT.gameObject.SetActive(false);



            // Called here only so the emptied slot is saved. Taking an item out never leads to
            // onOpen.
            checkIsOk();
        }
        else
        {
            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();

            // The name must be one of the entries of useItems. The accepted name must also exist
            // as a child under this root.
            if (selectOBJ != null && System.Array.IndexOf(useItems.Split(','), selectOBJ.name) >= 0)
            {
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                Transform putObj = itemRoots[itemRootIndex].Find(selectOBJ.name);
                itemROOT.gameObject.SetActive(true);
                putObj.gameObject.SetActive(true);

                if (animPut)
                {
                    if (putObj.GetComponent<Image>() != null)
                    {
                        putObj.GetComponent<Image>().DOFade(0, 0);
                        putObj.DOScale(0, 0);
                        putObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        putObj.GetComponent<Image>().DOFade(1, 0.3f);
                    }
                }






                // checkIsOk saves the new layout before it reports completion. With animPut, the
                // open waits 0.3 seconds so the pop-in finishes first.
                if (checkIsOk())
                {
                    if (animPut)
                    {
                        timerManager.GetInstance().addTimer(0.3f, over);

                    }
                    else
                    {
                        if (GetCanOp())
                        {
                            onOpen();

                            isOver = true;
                        }

                    }
                }



                if (不销毁道具 == false)
                {
                    gameSceneManager.instance.useItem(selectOBJ.name, true);//自动使用并销毁
                }


            }
            else
            {
                if (clickEvent != null)
                {
                    clickEvent();
                }
            }
        }
    }



    /// <summary>
    /// GetCanOp is checked when the timer fires. If it is false, isOver stays false and the slots
    /// keep taking clicks.
    /// </summary>
    void over(int ID, object obj)
    {
        if (GetCanOp())
        {
            onOpen();

            isOver = true;
        }
    }

    /// <summary>
    /// Builds the slot string in root order and saves it on every call. For example, roots holding
    /// nothing, a and b give "null,a,b". It then returns whether this equals useItems, so useItems
    /// must use the same form, with null for slots meant to stay empty.
    /// </summary>
    bool checkIsOk()
    {
        string save = string.Empty;

        for (int i = 0; i < itemRoots.Length; i++)
        {
            if (!itemRoots[i].gameObject.activeSelf)
            {
                if (save == string.Empty)
                    save = "null";
                else
                    save += ",null";
            }
            else
            {
                if (save == string.Empty)
                    save = GetItemName(itemRoots[i]).name;
                else
                    save = string.Format("{0},{1}", save, GetItemName(itemRoots[i]).name);

            }
        }

        print(save + "------");

        setLevelInGame();
        SQLManager.GetInstance().ChangePutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, save);

        if (save != useItems)
            return false;


        return true;
    }

    public event EventHandler clickEvent;
    public delegate void EventHandler();
}
