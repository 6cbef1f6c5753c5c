/*
 * Keeps a row of up to five numbered slots under itemRoot, where items can be both placed and
 * taken back. Start loads the saved layout, a comma list with 'null' for an empty slot, and shows
 * the matching slot and item children. It then hooks buttons btn/1 onward, one for each useItems
 * entry. Clicking a filled slot returns its item to the inventory, and clicking an empty one
 * places the selected item. checkIsOk saves the layout after each change, and an exact match with
 * useItems runs onOpen.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class putItem_op_canGet1 : baseGuizi
{

    Transform click_btn1;
    Transform click_btn2;
    Transform click_btn3;
    Transform click_btn4;
    Transform click_btn5;


    Transform itemRoot;

    /// <summary>
    /// useItems is both the winning layout and the slot count: 'a,null,b' needs a in slot 1, slot 2
    /// empty and b in slot 3, and it hooks three buttons.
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
    /// Checked first by Click, so a true value blocks every slot click.
    /// </summary>
    [TooltipAttribute("使用道具后不销毁道具")]
    public bool isOver;

    public bool animPut;
    /// <summary>
    /// The save key for this set's layout, used with LevelInGame and sceneInGame for both loading
    /// and saving.
    /// </summary>
    public string saveCanGetPutOpIndex;

    int itemCount;

    /// <summary>
    /// Debounce flag: stays true for 0.3 s after each slot click, and clicks during that time are
    /// dropped.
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
        // The saved layout is applied only when its entry count equals the slot count; 'a,null,b'
        // over three slots shows slot 1 with child a and slot 3 with child b.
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


        // Buttons btn/1 to btn/N are hooked, where N is the useItems entry count; more than five
        // entries hooks none.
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
        // Maps the clicked button to its slot number, counting from 1; a result of 0 means the
        // click is ignored.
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
    /// Returns the first active child, which is the item the slot now shows, or null when no child
    /// is active.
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


        // An active slot is filled, so its item goes back to the inventory and the slot is
        // emptied; checkIsOk here only saves the layout, because its result is ignored.
        if (btnTr.gameObject.activeSelf)
        {
            Transform tr = GetItemName(btnTr);


            if (tr == null)
            {
                print("拾取道具为空！！！");
                return;
            }
            gameSceneManager.instance.getItem(tr, tr.name, 1);

            tr.gameObject.SetActive(false);
            btnTr.gameObject.SetActive(false);

            checkIsOk();
        }
        else
        {
            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();
            // The name must be one of the entries of useItems, so 'key' does not pass when useItems
            // is 'key1,key2'; the slot still needs a child with that exact name.
            if (selectOBJ != null && Array.IndexOf(useItems.Split(','), selectOBJ.name) >= 0)
            {
                if (!GetCanOp())
                {
                    if (cantOPEvent != null) { cantOPEvent(); }
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/" + "btnCommon");

                // The path is 'index/name', such as '2/apple', so each slot needs a child for
                // every item that may be placed there.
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


                // checkIsOk saves the layout on every placement; with animPut the open waits 0.3
                // s, the length of the pop-in.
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
                // Unless 不销毁道具 is set, the placed item leaves the inventory; taking it back later
                // returns it through getItem.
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
    /// Builds the layout in slot order, with 'null' for an inactive slot and the active item's name
    /// otherwise, saves it, and returns whether it equals useItems exactly; slots holding a,
    /// nothing and b give 'a,null,b'.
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
