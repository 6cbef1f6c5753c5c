/*
 * Runs a drop slot whose itemRoot has one child per item name in useItems, and it opens once all
 * of those children are shown. Start restores the children already saved as placed and hooks the
 * click child to Click. Clicking while a listed item is selected shows its child, either at once
 * or after a flying copy lands through showPutItem. It then consumes the item unless 不销毁道具 is
 * set and saves it as placed. When checkIsOk finds every child active, onOpen runs, delayed if
 * animPut is set, and isOver then blocks further clicks.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class putItem_op : baseGuizi
{

    Transform click_btn;
    Transform itemRoot;

    [HeaderAttribute("使用道具的名字")]

    public string[] useItems;

    [HeaderAttribute("使用道具后不销毁道具")]
    public bool 不销毁道具;

    /// <summary>
    /// Set once the slot has opened; after that Click returns at once.
    /// </summary>
    bool isOver;

    /// <summary>
    /// Filled from useItems in Start; Contains compares whole names, so a selection must equal an
    /// entry exactly.
    /// </summary>
    private ArrayList useList = new ArrayList();

    public bool putFlyAnim;

    public bool animPut;

    public GameObject noNothingToPutOBJ;

    [HeaderAttribute("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;
    public bool IsButtonClick = false;


    // Use this for initialization
    void Start()
    {
     
        itemRoot = transform.Find("itemRoot");
        click_btn = transform.Find("click");
        if (IsButtonClick)
        {
            if (click_btn.GetComponent<Button>()==null)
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


            if (useItems[i] != string.Empty && SQLManager.GetInstance().GetPutItemState(key, LevelInGame, sceneInGame))
            {
                itemRoot.Find(useItems[i]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Appends putItem_itemKey to the item name, or saveOpenInfoKey when putItem_itemKey is empty;
    /// apple with putItem_itemKey _2 gives apple_2, and apple stays as it is when both are empty.
    /// </summary>
    string GetPutItemSaveKey(string key)
    {
        string returnStr = key;
        if (putItem_itemKey == string.Empty)
        {
            if (saveOpenInfoKey != string.Empty)
            {
                returnStr += saveOpenInfoKey;
            }
        }
        else
        {
            returnStr += putItem_itemKey;
        }

        return returnStr;
    }

    private void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }

        if (tr == click_btn)
        {
            GameObject selectOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (selectOBJ != null && useList.Contains(selectOBJ.name) )
            {
                // When GetCanOp refuses, cantOPEvent subscribers are told and nothing is placed or
                // saved.
                if (!GetCanOp())
                {
                    if (cantOPEvent != null) { cantOPEvent(); }
                    return;
                }
                string key = GetPutItemSaveKey(selectOBJ.name);

                // An item already saved as placed here is ignored, so repeated clicks do not
                // consume a second copy.
                if (SQLManager.GetInstance().GetPutItemState(key, LevelInGame, sceneInGame))
                {
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/" + "btnCommon");
                if (putFlyAnim)
                {
                    // A clone of the item's daoju child is moved under uiManager's transform,
                    // tweened to the button over 0.5 s and destroyed when the tween ends; the
                    // timer of the same length hands showPutItem the slot child.
                    Transform daoju = selectOBJ.transform.Find("daoju");
                    Transform ItemClone = GameObject.Instantiate(daoju, daoju.position, daoju.rotation, daoju.parent);
                    ItemClone.SetParent(uiManager.instance.transform);
                    timerManager.GetInstance().addTimer(0.5f, showPutItem, itemRoot.Find(selectOBJ.name));
                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() =>
                    {
                        DestroyObject(ItemClone.gameObject);
                    });
                }

                else
                {
                    itemRoot.Find(selectOBJ.name).gameObject.SetActive(true);

                    if (animPut && itemRoot.Find(selectOBJ.name).GetComponent<Image>()!=null)
                    {
                        // Snaps fade and scale to zero, then pops in with OutBack while fading in
                        // over 0.3 s.
                        itemRoot.Find(selectOBJ.name).GetComponent<Image>().DOFade(0, 0);
                        itemRoot.Find(selectOBJ.name).DOScale(0,0);
                        itemRoot.Find(selectOBJ.name).DOScale(1,0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(selectOBJ.name).GetComponent<Image>().DOFade(1, 0.3f);
                    }
                }

                // In the flying case the slot child is not active yet, so showPutItem does the
                // completion check instead.
                if (!putFlyAnim && checkIsOk())
                {

                    if (animPut)
                    {
                        // The 0.5 s wait lets the 0.3 s pop-in finish before over calls onOpen.
                        timerManager.GetInstance().addTimer(0.5f, over);

                    }

                    else
                    {
                        onOpen();

                        isOver = true;
                    }
                }

                if (!不销毁道具)
                {
                    gameSceneManager.instance.useItem(selectOBJ.name, true);
                }

                // Saved at once on both paths, so in the flying case the item counts as placed
                // before showPutItem shows it.
                SQLManager.GetInstance().ChangePutItemState(key, LevelInGame, sceneInGame, true);
            }
            else
            {
                // With no selection, or one not in useItems, clickEvent fires and
                // noNothingToPutOBJ is shown if it is assigned.
                if (clickEvent != null) { clickEvent(); }

                if (noNothingToPutOBJ != null)
                {
                    noNothingToPutOBJ.gameObject.SetActive(true);
                }
            }
        }
    }

    public delegate void EventHandler();
    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;
    /// <summary>
    /// Timer callback for the flying path: userData is the slot child, and it is
    /// shown and checked like the direct path, with a 0.3 s delay before over.
    /// </summary>
    void showPutItem (int id, object userData)
    {
        Transform tr = (Transform)userData;
        tr.gameObject.SetActive(true);
        if (animPut && tr.GetComponent<Image>() != null)
        {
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

    private void over(int ID, object obj)
    {
        onOpen();

        isOver = true;
    }

    /// <summary>
    /// True only when every direct child of itemRoot is active, so an itemRoot with no children
    /// counts as complete.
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
