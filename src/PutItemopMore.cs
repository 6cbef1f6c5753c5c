/*
 * Lets the player drop selected inventory items into a slot. The click child accepts any item
 * named in useItems, reveals the itemRoot child with the same name, consumes the item and saves
 * its placed state per level and scene. Start restores slots already placed in saved progress.
 * When the completion check passes, onOpen runs and isOver blocks further clicks, either at once,
 * after the fly animation, or after a short delay when animPut is set.
 */
using System.Collections;
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 放置多个不同道具
/// </summary>
public class PutItemopMore : baseGuizi
{
    private Transform click_btn;
    private Transform itemRoot;
    [Header("使用道具的名字,只需使用其中之一")]
    public string[] useItems;
    [Header("使用道具后不销毁道具")]
    public bool 不销毁道具;
    private bool isOver;
    public bool putFlyAnim;
    public bool animPut;
    public GameObject noNothingToPutOBJ;
    public delegate void EventHandler();

    [Header("如果是多次使用的道具，请设置这个值，和别的地方区分开")]
    public string putItem_itemKey;

    public bool IsButtonClick;

    /// <summary>
    /// Copy of useItems used for name lookups in Click.
    /// </summary>
    ArrayList useList = new ArrayList();

    /// <summary>
    /// Raised when an accepted item is used while the base disallows the operation; the item is
    /// kept.
    /// </summary>
    public event EventHandler cantOPEvent;
    /// <summary>
    /// Raised when the selected object is missing or not in useItems.
    /// </summary>
    public event EventHandler clickEvent;

    // Start is called before the first frame update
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
        else {
            NewEventInterface.AddOnEvent(click_btn, Click);
        }
        
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
            string saveKey = GetPutItemSaveKey(useItems[i]);
            // Restores saved progress: a slot already placed for this level and scene is shown at
            // start. itemRoot needs a child named exactly like each item.
            if (useItems[i] != string.Empty && SQLManager.GetInstance().GetPutItemState(saveKey,LevelInGame,sceneInGame))
            {
                itemRoot.Find(useItems[i]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Builds the save key as the item name plus putItem_itemKey, so key with door2 gives keydoor2.
    /// When putItem_itemKey is empty, saveOpenInfoKey is appended instead if it is set.
    /// </summary>
    private string GetPutItemSaveKey(string key) {
        string saveKey = key;
        if (putItem_itemKey == string.Empty)
        {
            if (saveOpenInfoKey != string.Empty)
            {
                saveKey += saveOpenInfoKey;
            }
        }
        else {
            saveKey += putItem_itemKey;
        }
        return saveKey;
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
                if (!GetCanOp())
                {
                    if (cantOPEvent != null)
                    {
                        cantOPEvent();
                    }
                    return;
                }
                string saveKey = GetPutItemSaveKey(go.name);
                // An item already recorded as placed is ignored, so a duplicate is neither
                // consumed nor replayed.
                if (SQLManager.GetInstance().GetPutItemState(saveKey,LevelInGame,sceneInGame)) {
                    return;
                }
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                if (putFlyAnim)
                {
                    // A copy of the item's daoju child is moved under the UI root, keeping its
                    // world position, and flown to the slot in 0.5 s, then destroyed. A 0.5 s
                    // timer reveals the slot through showPutItem as the copy lands.
                    Transform daoju = go.transform.Find("daoju");
                    Transform ItemClone = Instantiate(daoju, daoju.position, daoju.rotation, daoju.parent);
                    ItemClone.SetParent(uiManager.instance.transform, true);
                    timerManager.GetInstance().addTimer(0.5f, showPutItem, itemRoot.Find(go.name));
                    ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() => {
                        DestroyObject(ItemClone.gameObject);
                    });
                    
                }
                else {
                    itemRoot.Find(go.name).gameObject.SetActive(true);
                    // The pop-in makes the Image transparent and scales it to 0 instantly, then
                    // tweens both back to full over 0.3 s with an overshoot ease.
                    if (animPut && itemRoot.Find(go.name).GetComponent<Image>()!=null) {
                        itemRoot.Find(go.name).GetComponent<Image>().DOFade(0, 0);
                        itemRoot.Find(go.name).DOScale(0, 0);
                        itemRoot.Find(go.name).DOScale(1, 0.3f).SetEase(Ease.OutBack);
                        itemRoot.Find(go.name).GetComponent<Image>().DOFade(1, 0.3f);
                    }
                    
                }

                // With the fly animation, the completion check runs in showPutItem after the slot
                // appears, not here.
                if (!putFlyAnim)
                {
                    if (checkIsOk())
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
                }
                // The item leaves the inventory unless 不销毁道具 is set. The placed state is saved
                // immediately, before any fly animation ends.
                if (!不销毁道具)
                {
                    gameSceneManager.instance.useItem(go.name,true);
                }
                SQLManager.GetInstance().ChangePutItemState(saveKey, LevelInGame, sceneInGame, true);
            }
            else {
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
    /// 放置位置停顿播放动画
    /// </summary>
    void showPutItem(int id,System.Object userData)
    {
        // userData carries the slot Transform that Click passed when it added the timer.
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

    /// <summary>
    /// Timer callback that finishes the slot after the pop-in delay.
    /// </summary>
    private void over(int ID, System.Object obj)
    {
        onOpen();
        isOver = true;
    }

    bool checkIsOk()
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
