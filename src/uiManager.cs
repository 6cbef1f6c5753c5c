/*
 * Runs the in-game HUD. Awake finds the buttons by path and sends all their taps to one Click
 * dispatcher, while Update slides the settings panels away on a timer. It keeps a horizontal strip
 * of item slots under itemRoot, 76 units per slot with a minimum of six slots. Icons are loaded
 * through a chain of resource folders, picked-up items fly into the backpack, and each item can
 * open its own look panel through allShowObj. itemCount, itemListName and the children of itemRoot
 * must stay in step, and gameSceneManager.instance must exist before any item is selected,
 * collected or shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;

public class uiManager : MonoBehaviour
{

    ArrayList DontDestoryInventoryItems = new ArrayList();
    #region 变量
    #region 代码内
    //代码内
    public ArrayList itemListName = new ArrayList();
    Transform btn_help;
    Transform btn_home;
    Transform btn_dianzan;
    Transform btn_moreGame;
    Transform Gold;
    Transform itemRoot;
    Transform itemRootShow;
    Transform Magnifier;
    Transform itemClone;
    Transform addGoldRoot;
    Transform setting_btn;
    Transform root;
    Transform vedio_btn;
    Transform removeAD_btn;
    Transform root2;
    Transform voice_btn;
    Transform shouHui_btn;
    Transform huiquBtn;
    Transform chenjiu_btn;
    public Transform btn_task;
    public Transform btn_store;
    public Transform go_homeBtn;
    public static uiManager instance;
    /// <summary>
    /// Count of items added by initAddItem minus those removed by deleItem; it picks the next slot
    /// index and, once the strip passes six children, sets the strip width.
    /// </summary>
    public int itemCount;
    /// <summary>
    /// While true, Update adds frame time to showTime; hideSetting clears the flag and resets the
    /// timer.
    /// </summary>
    bool isShowSetting;
    /// <summary>
    /// Starts at 8.5 so the first automatic hide comes about 1.5 seconds after the scene starts,
    /// when it reaches 10.
    /// </summary>
    float showTime;
    #endregion

    #region 外部引用
    //外部引用
    public GameObject showOBJ1, showOBJ2, showOBJ3, showOBJ4, showOBJ5, showOBJ6, showOBJ7, showOBJ8, showOBJ9, showOBJ10, zhiOBJ, zhi1OBJ,
    showOBJ11, showOBJ12, showOBJ13, showOBJ14, showOBJ15, showOBJ16, commonOBJ1, commonOBJ2, commonOBJ3, commonOBJ4;
    #endregion
    /// <summary>
    /// Keys for which a look panel can be shown; a value stays null until that panel is first
    /// loaded and is then reused while it stays active.
    /// </summary>
    public Dictionary<string, GameObject> allShowObj = new Dictionary<string, GameObject>();//需要展示的物体
    public Transform beibao;
    public Transform openBeibao;
    public Transform lookBtn;
    public Transform adBG;
    public Transform removeAD_btn2;
    #endregion
    /// <summary>
    /// Maps a look key to a list whose first entry is the panel name passed to
    /// gameSceneManager.showPanel; the third entry is overwritten with the current level.
    /// </summary>
    Dictionary<string, List<string>> showObjNameList;
    private void initShowItemOBJ()
    {
        Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
        dic.Add("A3", new List<string> { "ItemTutorial1", "1", "1" });
        dic.Add("A6", new List<string> { "ItemTutorial2", "1", "1" });
        dic.Add("A7", new List<string> { "ItemTutorial3", "1", "1" });

        showObjNameList = dic;
        // Each of the three entries has exactly three elements, so each one gets the level written
        // in and is added; a list of any other length would only be added on level 1.
        foreach (string key in showObjNameList.Keys)
        {
            if (showObjNameList[key].Count == 3)
                showObjNameList[key][2] = GameManager.cur_level + "";
            else if (GameManager.cur_level != 1)
                continue;
            // Dictionary.Add throws on a duplicate key, so this must run once per instance; Awake
            // is its only caller here.
            allShowObj.Add(key, null);
        }
        // Generic look panel used by showLookNorItem for items without their own entry; it is
        // added on every level.
        allShowObj.Add("Event_zhi", null);

    }

    void Awake()
    {
        // Runs before anything else so allShowObj and showObjNameList are ready before any look
        // request.
        initShowItemOBJ();
        instance = this;
        isShowSetting = true;
        itemCount = 0;
        showTime = 8.5f;
        root = transform.Find("mask/root");
        root2 = transform.Find("mask/root2");
        setting_btn = transform.Find("Button_setting");
        btn_help = transform.Find("Button_help");
        adBG = transform.Find("adBG");
        btn_home = transform.Find("mask/root/Button_home");
        btn_dianzan = transform.Find("mask/root/Button_dianzan");
        btn_moreGame = transform.Find("mask/root2/more_game");
        Gold = transform.Find("mask/root/Button_Gold");
        itemRoot = transform.Find("itemRoot/root/Viewport/root");
        itemRootShow = transform.Find("itemRoot");
        // Looked up under itemRootShow, so the itemRoot child must exist or this line throws.
        huiquBtn = itemRootShow.Find("huiqu");
        chenjiu_btn = transform.Find("mask/root2/chenjiu");
        itemClone = transform.Find("item");
        lookBtn = transform.Find("look");
        // Same path as Gold; only this reference gets a click handler, which opens the store.
        addGoldRoot = transform.Find("mask/root/Button_Gold");
        vedio_btn = transform.Find("Button_vedio/Button");
        removeAD_btn = transform.Find("mask/root/Button_removeAD");
        removeAD_btn2 = transform.Find("Button_removeAD");
        voice_btn = transform.Find("mask/root2/Button_voice");
        shouHui_btn = transform.Find("mask/root/shouqi");
        btn_task = transform.Find("Button_task");
        //add event
        NewEventInterface.AddOnEvent(lookBtn, Click);

        NewEventInterface.AddOnEvent(chenjiu_btn, Click);
        NewEventInterface.AddOnEvent(shouHui_btn, Click);
        NewEventInterface.AddOnEvent(btn_help, Click);

        NewEventInterface.AddOnEvent(btn_home, Click);
        NewEventInterface.AddOnEvent(btn_dianzan, Click);
        NewEventInterface.AddOnEvent(btn_moreGame, Click);
        NewEventInterface.AddOnEvent(addGoldRoot, Click);
        NewEventInterface.AddOnEvent(setting_btn, Click);
        NewEventInterface.AddOnEvent(vedio_btn, Click);
        NewEventInterface.AddOnEvent(removeAD_btn, Click);
        NewEventInterface.AddOnEvent(removeAD_btn2, Click);
        NewEventInterface.AddOnEvent(voice_btn, Click);
        // beibao, openBeibao, btn_store and go_homeBtn are not looked up here, so they must
        // already hold their references when Awake runs.
        NewEventInterface.AddOnEvent(beibao, Click);
        NewEventInterface.AddOnEvent(openBeibao, Click);
        NewEventInterface.AddOnEvent(huiquBtn, Click);
        NewEventInterface.AddOnEvent(btn_task, Click);
        NewEventInterface.AddOnEvent(btn_store, Click);
        NewEventInterface.AddOnEvent(go_homeBtn, Click);
        // Shows the gold count with an X prefix, for example 25 gold becomes "X25".
        transform.Find("mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();

        // Level 0 hides the settings button, both sliding panels, help and the video button;
        // Update also skips the hide timer on this level.
        if (GameManager.cur_level == 0)
        {
            setting_btn.gameObject.SetActive(false);
            root.gameObject.SetActive(false);
            root2.gameObject.SetActive(false);
            btn_help.gameObject.SetActive(false);
            transform.Find("Button_vedio").gameObject.SetActive(false);

        }
        else if (GameManager.cur_level == 1)
        {
            // The default of 300 hides the timer; it appears only when a different value has been
            // stored under this key.
            if (PlayerPrefs.GetInt("g1_showDJS", 300) != 300)
                transform.Find("time").gameObject.SetActive(true);
        }


        // Registers refresh callbacks with GameManager; OnDestroy removes them with new delegates
        // for the same methods on this instance, which C# treats as equal to the ones added here.
        GameManager.GetInstance().AddEvent_tip(new GameManager.TipsCountChange(upDataTipsShow));
        GameManager.GetInstance().AddEvent_buyPage(new GameManager.BuyPageCountChange(upDatabuyPageShow));
        GameManager.GetInstance().setHaveOverPage();
        GameManager.GetInstance().SetbuyPageCount();
        upDataTipsShow();
    }
    void OnDestroy()
    {
        GameManager.GetInstance().DeleEvent_tip(new GameManager.TipsCountChange(upDataTipsShow));
        GameManager.GetInstance().DeleEvent_buyPage(new GameManager.BuyPageCountChange(upDatabuyPageShow));
    }
    public void upDataTipsShow()
    {
    }
    public void upDatabuyPageShow()
    {
    }
    public void HeidADBG()
    {
        // Hides the second remove-ads button only; adBG itself is left as it is.
        removeAD_btn2.gameObject.SetActive(false);
    }
    void Update()
    {
        // 122 is the value Click writes just before loading the loading scene, so the timer stops
        // once the player heads home.
        if (GameManager.cur_level == 122 || GameManager.cur_level == 0)
        {
            return;
        }
        if (isShowSetting)
        {
            showTime += Time.deltaTime;
            // After 10 seconds of visible settings the panels slide away; tapping the like or gold
            // button resets the count while they are still shown.
            if (showTime >= 10)
            {
                hideSetting();
            }
        }
    }

    void hideSetting()
    {
        isShowSetting = false;
        showTime = 0;
        // Slides root left to x -550 and root2 up to y 388 over half a second; OnKill fires when
        // the tween finishes, so the settings button reappears only after the slide.
        root.DOLocalMoveX(-550, 0.5f).OnKill(showBtn);
        root2.DOLocalMoveY(388, 0.5f);
    }
    void showBtn()
    {
        setting_btn.gameObject.SetActive(true);
    }
    #region click
    //入口
    public void showInventory()
    {
        // Toggles the inventory. An open strip hides the look button, slides down to -400 and is
        // deactivated by heid1. A closed one is activated first, then slides up to -256 with an
        // overshoot, after which show1 restores the look button if something is selected.
        if (itemRootShow.gameObject.activeSelf)
        {
            lookBtn.gameObject.SetActive(false);
            itemRootShow.DOLocalMoveY(-400, 0.5f).OnKill(heid1);
        }
        else
        {
            itemRootShow.gameObject.SetActive(true);
            itemRootShow.DOLocalMoveY(-256, 0.5f).SetEase(Ease.OutBack).OnKill(show1);
        }
    }
    void heid1()
    {
        itemRootShow.gameObject.SetActive(false);
    }
    void show1()
    {
        if (gameSceneManager.instance.GetSelectOBJ())
        {
            lookBtn.gameObject.SetActive(true);
        }
    }
    public void Click(Transform tr)
    {

        // Every tap plays the button sound, even for a transform that matches no branch below.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn_help)
        {
            GameManager.GetInstance().reqHelp();
        }
        else if (tr == btn_home || tr == go_homeBtn)
        {
            // Written before the async load so Update stops counting as soon as this frame ends.
            GameManager.cur_level = 122;
            Application.LoadLevelAsync("loading");
        }
        else if (tr == btn_dianzan)
        {
            showTime = 0;
            GameManager.GetInstance().goToPJ();
        }
        else if (tr == btn_moreGame)
        {
            GameManager.GetInstance().moGame();
        }
        else if (tr == removeAD_btn || tr == btn_store)
        {
            GameManager.GetInstance().showStore();
        }
        else if (tr == removeAD_btn2)
        {
            GameManager.BuyAD();
        }
        else if (tr == beibao || tr == huiquBtn || tr == openBeibao)
        {
            showInventory();
        }
        else if (tr == addGoldRoot)
        {
            showTime = 0;
            GameManager.GetInstance().showStore();
        }
        else if (tr == voice_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", transform);
        }
        else if (tr == setting_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/setingPanel", transform);
        }
        else if (tr == vedio_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
        }
        else if (tr == shouHui_btn)
        {
            hideSetting();
        }
        else if (tr == lookBtn)
        {
            // Does nothing when no object is selected; otherwise it opens the look panel keyed by
            // that object's name.
            if (gameSceneManager.instance.GetSelectOBJ())
            {
                showLookItem(gameSceneManager.instance.GetSelectOBJ().name);
            }
        }
        else if (tr == chenjiu_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/CJPanel", transform);
        }
        else if (tr == btn_task)
        {
            // Switches the task button's child "1" on and "2" off before opening the task panel.
            btn_task.Find("1").gameObject.SetActive(true);
            btn_task.Find("2").gameObject.SetActive(false);
            PanelManager.GetInstance().LoadOther("Prefabs/public/taskPanel", transform);
        }
    }

    void deleImage()
    {
        // Clears every slot: hides icon and highlight, drops its click listeners and renames it
        // "item", the name selectItem treats as an empty slot.
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            Transform item = itemRoot.GetChild(i);
            item.Find("daoju").gameObject.SetActive(false);
            item.Find("Image_jihuo").gameObject.SetActive(false);
            item.GetComponent<Button>().onClick.RemoveAllListeners();
            item.name = "item";
        }
    }
    #endregion
    #region 物体操作
    #region initAdd
    public void initAddItem(string itemName)
    {
        itemCount++;
        itemListName.Add(itemName);
        Transform item;
        if (itemCount <= 6)
        {
            // The first six items fill existing children, so itemRoot needs at least six children;
            // from the seventh on, a copy of itemClone is appended.
            item = itemRoot.GetChild(itemCount - 1);
        }
        else
        {
            item = Instantiate(itemClone);
            item.SetParent(itemRoot, false);
            item.gameObject.SetActive(true);
        }
        string url = "wpl/";
        // Icon lookup order is wpl/, then the current level folder, then item1/, then "default";
        // for item "key" on level 3 that is wpl/key, item3/key, item1/key.
        Sprite sprite = Resources.Load(url + itemName, typeof(Sprite)) as Sprite;
        if (sprite == null)
        {
            url = "item" + GameManager.cur_level + "/";
            sprite = Resources.Load(url + itemName, typeof(Sprite)) as Sprite;
        }
        if (sprite == null)
        {
            url = "item" + 1 + "/";
            sprite = Resources.Load(url + itemName, typeof(Sprite)) as Sprite;
        }
        if (sprite == null)
        {
            print("没有找到资源,已经加载默认图标，请检查！！！" + itemName);
            sprite = Resources.Load("default", typeof(Sprite)) as Sprite;
        }

        item.name = itemName;
        GameObject go = item.Find("daoju").gameObject;
        go.GetComponent<Image>().sprite = sprite;
        NewEventInterface.AddOnEvent(item, selectItem, "ButtononClick");
        go.SetActive(true);
        int count = 0;
        // Fewer than seven children keeps the fixed width of six slots (456); with nine children
        // and itemCount 9 the width becomes 684.
        if (itemRoot.childCount < 7)
        {
            count = 6;
        }
        else
        {
            count = itemCount;
        }
        print(count + "-----------asdasd");
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(76 * count, itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta.y);
    }
    public void addItem(string itemName)
    {
        initAddItem(itemName);
    }
    #endregion
    #region deleItem
    public void deleItem(string itemName)
    {
        if (!itemListName.Contains(itemName))
        {
            print("没有该道具--" + itemName);
            return;
        }
        // If the stored item cannot be used, nothing changes and the item stays in the strip.
        if (!SQLManager.GetInstance().UseItem(itemName))
        {
            return;
        }
        itemCount--;
        // ArrayList.Remove drops only the first matching name, so a duplicate name keeps its other
        // copies.
        itemListName.Remove(itemName);
        if (itemRoot.childCount < 7)
        {
            // With six or fewer slots, all slots are cleared and refilled in list order, so the
            // remaining items shift left into the gap.
            deleImage();
            for (int i = 0; i < itemListName.Count; i++)
            {
                addItem1(((string)itemListName[i]), i);
            }
        }
        else
        {
            for (int i = 0; i < itemRoot.childCount; i++)
            {
                if (itemRoot.GetChild(i).name == itemName)
                {
                    // DestroyImmediate makes childCount drop at once, so the width check below
                    // sees the new count.
                    DestroyImmediate(itemRoot.GetChild(i).gameObject);
                    break;
                }
            }
        }
        int count = 0;
        if (itemRoot.childCount < 7)
        {
            count = 6;
            // Back at the fixed six-slot width, the strip scroll is reset to x 0.
            itemRoot.localPosition = new Vector3(0, itemRoot.localPosition.y, 0);
        }
        else
        {
            count = itemCount;
        }
        print(count + "-----------asdasd");
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(76 * count, itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta.y);
        heidLookItem();





    }

    /// <summary>
    /// Refills the slot at index with the named item, using the same icon lookup chain and click
    /// hookup as initAddItem.
    /// </summary>
    void addItem1(string itemName, int index)
    {
        Transform item;
        if (index < 6)
        {
            item = itemRoot.GetChild(index);
        }
        else if (itemRoot.GetChild(index) == null)
        {
            item = Instantiate(itemClone);
            item.SetParent(itemRoot, false);
            item.gameObject.SetActive(true);
        }
        else
        {
            item = itemRoot.GetChild(index);
        }
        string url = "wpl/";
        Sprite sprite = Resources.Load(url + itemName, typeof(Sprite)) as Sprite;
        if (sprite == null)
        {
            url = "item" + GameManager.cur_level + "/";
            sprite = Resources.Load(url + itemName, typeof(Sprite)) as Sprite;
        }
        if (sprite == null)
        {
            url = "item" + 1 + "/";
            sprite = Resources.Load(url + itemName, typeof(Sprite)) as Sprite;
        }
        if (sprite == null)
        {
            print("没有找到资源,已经加载默认图标，请检查！！！" + itemName);
            sprite = Resources.Load("default", typeof(Sprite)) as Sprite;
        }
        item.name = itemName;
        GameObject go = item.Find("daoju").gameObject;
        go.GetComponent<Image>().sprite = sprite;
        NewEventInterface.AddOnEvent(item, selectItem, "ButtononClick");
        go.SetActive(true);
    }
    #endregion
    #region updata
    public void updataItemList()
    {
        intItemList();
    }
    #endregion
    public void initItemRoot(int item_count)
    {
        // DestroyImmediate is needed here, because a deferred Destroy would leave childCount
        // unchanged and this loop would never end.
        while (itemRoot.childCount > 0)
        {
            DestroyImmediate(itemRoot.GetChild(0).gameObject);
        }
        int count = 0;
        if (item_count < 7)
        {
            count = 6;
        }
        else
        {
            count = item_count;
        }
        // Creates exactly item_count slots, while the width still covers at least six; for 3 items
        // that is 3 slots and a width of 456.
        for (int i = 0; i < item_count; i++)
        {
            Transform item = Instantiate(itemClone);
            item.SetParent(itemRoot, false);
            item.gameObject.SetActive(true);
        }
        print(count + "-----------asdasd");
        itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(76 * count, itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta.y);

    }
    public void clearSeleObj(GameObject go)
    {
        int count = itemRoot.childCount;
        for (int i = 0; i < count; i++)
        {
            // Clears the highlight on every slot.
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
    }
    void intItemList()
    {
        // Rebuilds the strip from gameSceneManager's item list, one new slot per entry, with the
        // same icon lookup as initAddItem.
        List<string> itemList = gameSceneManager.instance.itemList;
        initItemRoot(itemList.Count);
        for (int i = 0; i < itemList.Count; i++)
        {
            string url = "wpl/";
            Sprite sprite = Resources.Load(url + itemList[i], typeof(Sprite)) as Sprite;
            if (sprite == null)
            {
                url = "item" + GameManager.cur_level + "/";
                sprite = Resources.Load(url + itemList[i], typeof(Sprite)) as Sprite;
            }
            if (sprite == null)
            {
                url = "item" + 1 + "/";
                sprite = Resources.Load(url + itemList[i], typeof(Sprite)) as Sprite;
            }
            if (sprite == null)
            {
                print(itemList[i]);
                print("没有找到资源");
                sprite = Resources.Load("default", typeof(Sprite)) as Sprite;
            }
            itemRoot.GetChild(i).name = itemList[i];
            GameObject go = itemRoot.GetChild(i).Find("daoju").gameObject;
            go.GetComponent<Image>().sprite = sprite;
            NewEventInterface.AddOnEvent(itemRoot.GetChild(i), selectItem, "ButtononClick");
            go.SetActive(true);
        }
    }
    #region selectItem

    /// <summary>
    /// Clears every highlight and then marks the tapped slot. A slot named "item" is empty, so its
    /// highlight is removed again, the selection is cleared and the look button is hidden.
    /// Otherwise the slot becomes the selection, the look button shows and its name is displayed.
    /// </summary>
    public void selectItem(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/lookItem");
        int count = itemRoot.childCount;
        for (int i = 0; i < count; i++)
        {
            itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
        }
        if (tr != null)
        {
            tr.Find("Image_jihuo").gameObject.SetActive(true);
            if (tr.name == "item")
            {
                tr.Find("Image_jihuo").gameObject.SetActive(false);
                gameSceneManager.instance.onSelectItem(null);
                lookBtn.gameObject.SetActive(false);
                return;
            }
        }
        gameSceneManager.instance.onSelectItem(tr.gameObject);
        lookBtn.gameObject.SetActive(true);
        ShowText.instance.showText(tr.name);
    }
    #endregion
    //获取道具
    public void GetItem(Transform item, string itemName, int useTimes = 1)
    {
        // The item is recorded with count 1 before any animation runs. With no source transform,
        // gameSceneManager gets it at once.
        SQLManager.GetInstance().AddItem(itemName, 1, useTimes);
        if (item == null)
        {
            gameSceneManager.instance.getItem(itemName);
            return;
        }
        // Clones the source under its own parent, then re-parents it here while keeping its world
        // position, so it starts exactly where the original was.
        item = Instantiate(item.gameObject, item.position, item.rotation, item.parent).transform;
        item.SetParent(transform, true);
        item.gameObject.SetActive(true);
        item.GetComponent<Image>().material = null;
        // Moves to the local origin of this HUD while doubling in size; onOver1 runs when the
        // scale tween ends.
        item.DOLocalMove(new Vector3(0, 0, 0), 0.5f);
        item.DOScale(2f, 0.5f).OnKill(() => { onOver1(item, itemName); });
    }
    void onOver1(Transform item, string itemName)
    {
        // Shrinks to zero while flying to the backpack; onOver2 runs when the shrink ends.
        item.DOScale(0, 0.5f).OnKill(() => { onOver2(item, itemName); });
        if (itemRootShow.gameObject.activeSelf)
        {
            // With the strip open and fewer than six items, it aims at the next free slot; for
            // itemCount 2 the target is 76 × 3 = 228 left of beibao.
            if (itemCount < 6)
            {
                item.DOLocalMove(new Vector3(beibao.transform.localPosition.x - 76 * (5 - itemCount), beibao.transform.localPosition.y), 0.5f);
            }
            else
            {
                item.DOLocalMove(beibao.transform.localPosition, 0.5f);
            }
        }
        else
        {
            item.DOLocalMove(beibao.transform.localPosition, 0.5f);
        }

    }
    void onOver2(Transform item, string itemName)
    {
        // Hides the flying copy, hands the item to gameSceneManager and destroys the copy.
        item.gameObject.SetActive(false);
        gameSceneManager.instance.getItem(itemName);
        DestroyObject(item.gameObject);
    }
    #endregion

    #region look
    void showLookItem(string name)
    {
        // A dedicated look panel is tried first; the generic one opens only when the name has no
        // entry in allShowObj.
        if (!showItemPanel(name))
        {
            showLookNorItem();
        }
    }
    public void heidLookItem()
    {
        if (lookBtn.gameObject.activeSelf)
            lookBtn.gameObject.SetActive(false);
    }

    //展示普通物品
    void showLookNorItem()
    {
        // Closes the other open look panels first; if the generic panel is already active, it only
        // sends it "show" again.
        closeItemPanel(allShowObj["Event_zhi"]);
        GameObject go = allShowObj["Event_zhi"];
        if (go && go.gameObject.activeSelf)
        {
            go.SendMessage("show");
            return;
        }
        // Loads the generic panel on first use or after it has been deactivated, then stores it
        // for reuse.
        GameObject temp = (GameObject)PanelManager.GetInstance().Load("", "Event_zhi", false, true);
        allShowObj["Event_zhi"] = temp;
        temp.SendMessage("show");
    }
    void hasEvent(string name)
    {
        // Names containing "_zhi", except those that also contain "g1_bolipian", use the generic
        // panel; all others try their own panel.
        if (name.Contains("_zhi") && !name.Contains("g1_bolipian"))
        {
            showLookNorItem();
            return;
        }
        showItemPanel(name);
    }
    bool showItemPanel(string name)
    {
        // Returns true for any known key, even if the panel was already open; only an unknown name
        // returns false.
        if (allShowObj.ContainsKey(name))
        {
            closeItemPanel(allShowObj[name]);
            GameObject go = allShowObj[name];
            if (go && go.gameObject.activeSelf)
            {
                return true;
            }
            // Opens the panel named by the first entry of the key's list and stores it for reuse.
            go = gameSceneManager.instance.showPanel(showObjNameList[name][0], false, true);
            allShowObj[name] = go;
            return true;
        }
        return false;
    }
    //关闭普通物品的展示
    void closeItemPanel(GameObject selfobj)
    {
        // Calls lastPanel once for each active look panel other than selfobj; with a null selfobj
        // every active panel counts.
        foreach (string key in allShowObj.Keys)
        {
            GameObject go = allShowObj[key];
            if (go && go.gameObject.activeSelf && go != selfobj)
            {
                gameSceneManager.instance.lastPanel(false, false);
            }
        }
    }

    //展示普通物品的关闭
    void closePanel(GameObject selfobj)
    {
        // Calls lastPanel when zhiOBJ is active and is not the panel being shown.
        if (zhiOBJ && zhiOBJ.gameObject.activeSelf && selfobj != zhiOBJ)
        {
            gameSceneManager.instance.lastPanel(false, false);
        }
    }
    #endregion
}
