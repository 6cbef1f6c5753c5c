/*
 * Accepts one of four listed items on the child "click" and picks, by the item's name, which
 * showOBJs entry becomes the object that onOpen reveals. With putFlyAnim, the open runs when the
 * flying clone's tween is killed. Otherwise it runs at once, or 0.5 seconds later when animPut is
 * set. Each placement writes a true flag under the GetPutItemSaveKey key. Start only registers the
 * click handler and fills useList, so no saved flags are read back.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 关键是把具体修改的数据放到全局安全区（sql） 
/// </summary>
public class putItem_op_fan_fm : baseGuizi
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

    /// <summary>
    /// Indexed by GetIndexShow, so it needs at least four entries in that order.
    /// </summary>
    public GameObject[] showOBJs;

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
    /// Maps each of the four accepted names to its showOBJs index, 0 to 3, and returns -1 for any
    /// other name.
    /// </summary>
    int GetIndexShow(string itemName)
    {
        if (itemName == "s1_fmh1")
        {
            return 0;
        }


        if (itemName == "s1_fmhei1")
        {
            return 1;
        }


        if (itemName == "s1_fmhuang1")
        {
            return 2;
        }


        if (itemName == "s1_fmq1")
        {
            return 3;
        }

        return -1;
    }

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
        if (isOver)
            return;
        if (tr == click_btn)
        {//点击的是放置道具



            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();

            // useList.Contains compares whole names, so the selected name must match a useItems
            // entry exactly.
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

                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

                // Every name in useItems must be one of the four in GetIndexShow, since -1 is not
                // a valid index into showOBJs.
                完成后要打开的物体列表[0] = showOBJs[GetIndexShow(selectOBJ.name)];

                if (putFlyAnim)
                {
                    Transform itemNeedToMove = selectOBJ.transform.Find("daoju");
                    Transform ItemClone = Instantiate(itemNeedToMove, itemNeedToMove.position, itemNeedToMove.rotation, itemNeedToMove.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);
                    // onOpen runs in OnKill, when the 0.5 second move ends. isOver is not set on
                    // this path, so the target keeps accepting items.
                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() => { onOpen(); DestroyObject(ItemClone.gameObject); });
                }

                // checkIsOk always returns true, so only putFlyAnim decides whether the open
                // happens here or in the tween callback.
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

                // The flag is saved immediately, before any delayed open.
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
