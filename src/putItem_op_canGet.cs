/*
 * Item slots under itemRoot that the player can fill with the held item or empty back into the
 * inventory. Start restores the slots from the comma-separated record that SQLManager keeps under
 * saveCanGetPutOpIndex and binds buttons btn/1 up to btn/itemCount. A click on button n goes to
 * useItem for slot n. A filled slot gives its item back, while an empty slot takes the held item
 * if useItems lists it. checkIsOk rewrites the record after each change and reports whether it
 * equals useItems; on a match, placing calls onOpen and sets isOver.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;
using UnityEngine.UI;

public class putItem_op_canGet : baseGuizi {

  Transform click_btn1;
  Transform click_btn2;
  Transform click_btn3;
  Transform click_btn4;
  Transform click_btn5;
  Transform itemRoot;
  [Tooltip("使用道具的名字")]
  public string useItems;
  [Header("如果有默认值就填写，格式(那一个空位有道具就写道具名字，没有用null来补)item1Name,null,null,item2Name,null")]
  public string defValue;
  [Tooltip("使用的道具所包含的字符串")]
  public string callUseItemMethod;

  [Tooltip("使用道具后不销毁道具")]
  public bool 不销毁道具;
  [Tooltip("使用道具后不销毁道具")]
  public bool isOver;

  public bool animPut;
  public string saveCanGetPutOpIndex;
  public int itemCount;

  bool isCanNotOP;

  public GameObject checkObj;
  // Start is called before the first frame update
  void Start() {
    setLevelInGame();

    itemRoot = transform.Find("itemRoot");
    string str = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, defValue);
    print(str);
    var arr = str.Split(',');
    for (int i = 0; i < itemRoot.childCount; i++) {
      // The record is applied only when it has one entry per slot, and a slot whose entry is null
      // is left as the scene set it.
      if (arr.Length == itemRoot.childCount && arr[i] != "null") {
        itemRoot.GetChild(i).gameObject.SetActive(true);
        itemRoot.GetChild(i).Find(arr[i]).gameObject.SetActive(true);
      }
    }


    // Only itemCount values from 1 to 5 bind buttons; any other value binds none.
    switch (itemCount) {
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

  void Click(Transform tr) {
    if (isOver) {
      return;
    }
    int index = 0;
    if (tr == click_btn1) {
      index = 1;
    }
    else if (tr == click_btn2) {
      index = 2;
    }
    else if (tr == click_btn3) {
      index = 3;
    }
    else if (tr == click_btn4) {
      index = 4;
    }
    else if (tr == click_btn5) {
      index = 5;
    }

    if (index != 0) {
      useItem(index);
      checkObj.SetActive(true);
    }
  }
  Transform GetItemName(Transform tr) {
    for (int i = 0; i < tr.childCount; i++) {
      if (tr.GetChild(i).gameObject.activeSelf) {
        return tr.GetChild(i);
      }

    }


    return null;
  }

  public delegate void EventHandler();
  public event EventHandler cantOPEvent;
  public event EventHandler clickEvent;
  void useItem(int itemRootIndex) {
    if (isCanNotOP) {
      // Every call starts a 0.3 s lock, even one that returns early below, so clicks within that
      // time are dropped.
      return;
    }
    isCanNotOP = true;
    timerManager.GetInstance().addTimer(0.3f, (timerID, userData) => {
      isCanNotOP = false;
    });
    #region 
    Transform curItemRoot = itemRoot.Find(itemRootIndex + "");
    //如果这个格子里有道具，则拾取他．
    if (curItemRoot.gameObject.activeSelf) {
      Transform obj = GetItemName(curItemRoot);
      if (obj == null) {
        print("拾取道具为空！！！");
        return;
      }
      // Picking up hands the slot's first active child to the inventory with a count of 1.
      // checkIsOk runs here only to save the emptied slot, and its result is not used.
      gameSceneManager.instance.getItem(obj, obj.name, 1);
      obj.gameObject.SetActive(false);
      curItemRoot.gameObject.SetActive(false);
      checkIsOk();
    }
    else//如果是空的，则判断是否正在拿着道具，是的话使用拿着的道具。
    {

      GameObject selectOBj = gameSceneManager.instance.GetSelectOBJ();
      if (selectOBj != null && System.Array.IndexOf(useItems.Split(','), selectOBj.name) >= 0) {
        // If a held item is named in useItems but GetCanOp() blocks it, cantOPEvent is raised and
        // the slot stays empty.
        if (!GetCanOp()) {
          if (cantOPEvent != null)
            cantOPEvent();
          return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // The slot must have a child named like the held item, and showing that child is what
        // places the item.
        Transform putObj = itemRoot.Find(itemRootIndex + "/" + selectOBj.name);
        curItemRoot.gameObject.SetActive(true);
        putObj.gameObject.SetActive(true);
        if (animPut && putObj.GetComponent<Image>() != null) {
          putObj.GetComponent<Image>().DOFade(0, 0);
          putObj.DOScale(0, 0);
          putObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
          putObj.GetComponent<Image>().DOFade(1, 0.3f);

        }

        // The record is saved before the item is consumed, and both branches end the same way,
        // with onOpen called and isOver set.
        if (checkIsOk()) {
          if (animPut) {
            over();
          }
          else {

            onOpen();
            isOver = true;
          }

        }


        if (!不销毁道具)
          gameSceneManager.instance.useItem(selectOBj.name, true);


      }
      else {
        // clickEvent fires when the slot is empty and either nothing or an item not in useItems is
        // held.
        if (clickEvent != null)
          clickEvent();
      }

    }

    #endregion
  }
  void over() {
    onOpen();
    isOver = true;

  }

  bool checkIsOk() {

    string str = "";
    // Builds one entry per slot in child order: an inactive slot writes null and an active one
    // writes the name of its first active child. For example, three slots where only the first
    // holds key give key,null,null.
    for (int i = 0; i < itemRoot.childCount; i++) {
      if (!itemRoot.GetChild(i).gameObject.activeSelf) {
        if (str == "") {
          str = "null";
        }
        else {
          str += ",null";
        }

        continue;
      }
      if (str == "") {
        str = GetItemName(itemRoot.GetChild(i)).name;
      }
      else {
        str = str + "," + GetItemName(itemRoot.GetChild(i)).name;
      }
    }
    print(str + "------");
    setLevelInGame();
    SQLManager.GetInstance().ChangePutItemState_canGet(saveCanGetPutOpIndex, LevelInGame, sceneInGame, str);
    // useItems is both the list of accepted items and the winning layout. With useItems key,gem,
    // either item fits any empty slot, but only key in the first slot and gem in the second
    // passes.
    if (str != useItems)
      return false;
    return true;
  }
}
