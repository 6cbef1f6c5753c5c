/*
 * Lets the player place selected items onto slots under an "itemRoot" child by clicking a "click"
 * child, and saves each placement through SQLManager so placed slots reappear on the next Start.
 * In fly mode a copy of the item's "daoju" icon moves to the button and showPutItem reveals the
 * slot. An opTime timer then leads to onTimer, which consumes the item, hands out a mapped reward
 * and logs the use. Once every itemRoot child is active, onOpen runs and isOver makes every later
 * click return at once.
 */
using DG.Tweening;
using LitJson;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class putItem_op_yanmoItem : baseGuizi
{
    private Transform click_btn;
    private Transform itemRoot;

    [Header("使用道具的名字")]
    public string[] useItems;
    [Header("使用道具后不销毁道具")]
    public bool 不销毁道具;

    private bool isOver = false;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;
    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;
    public bool IsButtonClick;

    ArrayList useList = new ArrayList();


    public GameObject OPAnim;

    public float opTime;
    /// <summary>
    /// Handle of the pending opTime timer; zero means none is pending, and onTimer acts only on
    /// this handle.
    /// </summary>
    int timeID;

    #region 胶水解 游戏内代码

    public delegate void EventHandler();

    [HideEvent("cantOperateEvent", "不可操作事件")]
    public event EventHandler cantOPEvent;

    // END：游戏内代码

    #endregion


    void Start()
    {
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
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
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);


            //还没归位
            string key = GetPutItemSaveKey(useItems[i]);
            // Empty names are skipped; every other name saved as placed needs a child of the same
            // name under itemRoot, or Find returns null and the SetActive call throws.
            if (useItems[i] != "" && SQLManager.GetInstance().GetPutItemState(key, LevelInGame, sceneInGame))
            {
                itemRoot.Find(useItems[i]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Builds the save key by appending a suffix to the item name: putItem_itemKey when it is set,
    /// otherwise saveOpenInfoKey, otherwise nothing. For example "cup" with putItem_itemKey "" and
    /// saveOpenInfoKey "A" gives "cupA".
    /// </summary>
    string GetPutItemSaveKey(string key)
    {
        string rs = key;
        if (putItem_itemKey == "")
        {
            if (saveOpenInfoKey != "")
            {
                rs += saveOpenInfoKey;
            }
        }
        else
        {
            rs += putItem_itemKey;
        }
        return rs;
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

            if (seleOBJ != null && useList.Contains(seleOBJ.name))
            {
                if (GetCanOp() == false)
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }
                //判断是否已经放上去了
                string key = GetPutItemSaveKey(seleOBJ.name);
                // An item already saved as placed under this key is not placed twice.
                if (SQLManager.GetInstance().GetPutItemState(key, LevelInGame, sceneInGame) == true)
                {
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

                //飞的动画
                if (putFlyAnim == true)
                {
                    click_btn.gameObject.SetActive(false);
                    Transform daoju = seleOBJ.transform.Find("daoju");
                    Transform ItemClone = Instantiate(daoju, daoju.position, daoju.rotation, daoju.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);
                    // showPutItem reveals the slot after 0.5 s, the same length as the flight
                    // tween, so the slot appears as the copy arrives.
                    timerManager.GetInstance().addTimer(0.5f, new Timer.TimerCallback(showPutItem), itemRoot.Find(seleOBJ.name));
                    // OnKill also runs when the tween completes and is killed automatically, so
                    // this block runs at the end of the flight: it starts the opTime timer for
                    // onTimer, first cancelling any pending one, and destroys the copy.
                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(delegate
                    {
                        OPAnim.gameObject.SetActive(true);
                        click_btn.gameObject.SetActive(false);

                        opitemName = seleOBJ.name;
                        if (timeID != 0)
                        {
                            delTimer(timeID);
                        }
                        timeID = addTimer(opTime);

                        DestroyObject(ItemClone.gameObject);
                    });
                }
                else
                {
                    itemRoot.Find(seleOBJ.name).gameObject.SetActive(true);
                    if (animPut == true && itemRoot.Find(seleOBJ.name).GetComponent<Image>() != null)
                    {

                        itemRoot.Find(seleOBJ.name).GetComponent<Image>().DOFade(0, 0);
                        itemRoot.Find(seleOBJ.name).DOScale(0, 0);
                        itemRoot.Find(seleOBJ.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(seleOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);
                    }

                }
                // The state is saved in both branches right after the click, although in the
                // flight branch the slot appears only later.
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
    string opitemName;
    /// <summary>
    /// Maps a used item name to the name of the item handed out after the opTime wait; names not
    /// listed give an empty string.
    /// </summary>
    string getItemName(string _name)
    {
        if (_name == "g2_s16_guoshi 1")
        {
            return "g2_s16_guoshifenmo1";
        }
        else if (_name == "g2_s16_guoshi 2")
        {
            return "g2_s16_guoshifenmo2";
        }
        else if (_name == "g1_s11_maogutou")
        {
            return "g2_s16_gutoufenmo1";
        }
        else if (_name == "g1_s11_maogutou1")
        {
            return "g2_s16_gutoufenmo2";
        }
        else
        {
            return string.Empty;
        }
    }
    public override void onTimer(int timerHandle, int userData)
    {
        if (timerHandle == timeID)
        {
            click_btn.gameObject.SetActive(true);
            OPAnim.gameObject.SetActive(false);
            gameSceneManager.instance.useItem(opitemName, true);
            // The reward is the child of "getItem" whose name getItemName returns for the item
            // just used.
            gameSceneManager.instance.getItem(transform.Find("getItem/" + getItemName(opitemName)), getItemName(opitemName));
            string info = GetOtherInfo("useItem_yanmo_");
            // Appends the used name to the comma-separated list saved under "useItem_yanmo_".
            // Membership is a substring test, and the first name is stored without a comma, so
            // "g2_s16_guoshi 1" then "g1_s11_maogutou1" gives "g2_s16_guoshi 1,g1_s11_maogutou1".
            if (info.Contains(opitemName) == false)
            {
                if (info == "")
                {
                    info = opitemName;
                }
                else
                {
                    info += "," + opitemName;
                }
            }
            SetOtherInfo("useItem_yanmo_", info);

            // When the list holds either of the first two names and also "g1_s11_maogutou1", the
            // help panel switches to page 91.
            if (info.Contains("g2_s16_guoshi 1") == true || info.Contains("g2_s16_guoshi 2") == true)
            {
                if (info.Contains("g1_s11_maogutou1") == true)
                {
                    helpPanel.changeCurPage(91);
                }
            }
        }
    }

    /// <summary>
    /// Timer callback whose userData is the itemRoot child to reveal. Once every slot is active,
    /// the component finishes; with animPut it waits 0.3 s first so the pop-in can end.
    /// </summary>
    void showPutItem(int id, object userData)
    {
        Transform tr = (Transform)userData;
        tr.gameObject.SetActive(true);
        if (animPut == true && tr.GetComponent<Image>() != null)
        {
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.DOScale(0, 0);
            tr.DOScale(1, 0.3f).SetEase(Ease.OutBack);
            tr.GetComponent<Image>().DOFade(1, 0.3f);
        }
        if (checkIsOk() == true)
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
    /// 所有东西都放上去了吗？
    /// </summary>
    /// <returns></returns>
    bool checkIsOk()
    {
        // Returns true only when every itemRoot child is active; with no children it returns true.
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            if (itemRoot.GetChild(i).gameObject.activeSelf == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 检测到单击事件就发送一次
    /// </summary>
    [HideEvent("clickEvent", "点击事件")]
    public event EventHandler clickEvent;
    // END：游戏内代码


}
