/*
 * Drives one scene panel. Awake registers the panel as a global object under its name with
 * "(Clone)" removed, and OnEnable sets the current scene and fades a "mask" child from black to
 * clear. Start wires each guizi button in btns to a "s{scene}_guizi{n}" panel and each scene
 * button to its named panel. initData then restores saved state from SQLManager: a finished flag
 * per button, which openGuiziRoot and getItemRoot children are shown, and which buttons are opened
 * or hidden. ChangeValueToTrue and ChangeValueToFlase save a button's flag and raise ValueChange.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class scenePanel_common : MonoBehaviour
{
    //所在场景id
    public int Cur_scene;

    public Transform root;

    //这里是鬼子的按钮数组  
    public Transform[] btns;

    public Transform[] changeSceneBtns;

    public string[] changeSceneName;

    Transform maskObj;

    /// <summary>
    /// One finished flag per entry of btns: index i holds button number i+1.
    /// </summary>
    private bool[] isOvers;

    //通过指定的序号 使这些按钮的脚本点击事件不生效
    public string noEventList;
    //打开切换场景的门
    public Transform TheDoor;
    public int nextLevel;
    bool isInit;

    public delegate void EventHandler(int index, bool value);

    public event EventHandler ValueChange;

    private void Awake()
    {
        if (root == null)
        {
            root = this.transform;
        }
        // Removing "(Clone)" makes an instantiated prefab register under the prefab's own name.
        string name = gameObject.name;
        name = name.Replace("(Clone)", string.Empty);
        gameSceneManager.instance.registerGlobalOBJ(name, this.gameObject);
    }


    private void OnEnable()
    {
        GameManager.cur_scene = Cur_scene;
        GameManager.GetInstance().SetCurScene(Cur_scene);
        // OnEnable can run before Start, so the mask is also looked up here.
        if (maskObj == null)
        {
            maskObj = transform.Find("mask");
        }

        // The mask is made opaque black, faded to clear over 1 s, and then hidden; SpriteRenderer
        // is checked before Image.
        maskObj.gameObject.SetActive(true);
        if (maskObj.GetComponent<SpriteRenderer>() != null)
        {//sprite
            maskObj.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);

            maskObj.GetComponent<SpriteRenderer>().DOFade(0, 1).OnKill(() =>
            {
                Util.SetActive(maskObj.gameObject, false);
            });
        }
        else if (maskObj.GetComponent<Image>() != null)
        {
            maskObj.GetComponent<Image>().color = new Color(0, 0, 0, 1);

            maskObj.GetComponent<Image>().DOFade(0, 1).OnKill(() =>
            {
                Util.SetActive(maskObj.gameObject, false);
            });
        }



    }

    private void OnDisable()
    {
        // An Image mask is set opaque at once so the next enable starts from black.
        if (maskObj.GetComponent<Image>() != null)
        {
            maskObj.GetComponent<Image>().DOFade(1, 0);
        }
    }

    private void showTXPanel(Transform tr, object[] agrs)
    {
        // args[0] is the panel name bound in Start; guizi panels are shown with false,false and
        // scene panels with true,true.
        gameSceneManager.instance.showPanel(agrs[0].ToString(), false, false);
    }


    private void showOtherPanel(Transform tr, object[] agrs)
    {
        gameSceneManager.instance.showPanel(agrs[0].ToString(), true, true);
    }

    // Use this for initialization
    void Start()
    {
        isOvers = new bool[btns.Length];
        for (int i = 0; i < btns.Length; i++)
        {
            // An unassigned entry is looked up under root as "btn_1", "btn_2" and so on.
            if (btns[i] == null)
            {
                btns[i] = root.Find("btn_" + (i + 1));
            }

            if (btns[i] == null)
            {
                // Returns at the first missing button, so later buttons, the scene buttons, the
                // mask setup, initData and isInit are all skipped.
                print("请设置按钮");
                return;
            }

            isOvers[i] = false;

            // Example: Cur_scene 2 and i 0 give "s2_guizi1".
            string str = "s" + Cur_scene + "_guizi" + (i + 1);
            // The door button gets no panel handler; it is wired to passLevel at the end of Start.
            if (TheDoor != btns[i])
            {
                if (root != transform)
                {
                    NewEventInterface.AddOnEvent(btns[i], showTXPanel, "ButtononClick", str);
                }
                else
                {
                    NewEventInterface.AddOnEvent(btns[i], showTXPanel, str);
                }
            }
        }

        for (int i = 0; i < changeSceneBtns.Length; i++)
        {
            if (root != transform)
            {
                // changeSceneName entry i names the panel for changeSceneBtns entry i.
                NewEventInterface.AddOnEvent(changeSceneBtns[i], showOtherPanel, "ButtononClick", changeSceneName[i]);
            }
            else
            {
                NewEventInterface.AddOnEvent(changeSceneBtns[i], showOtherPanel, changeSceneName[i]);
            }
        }

        maskObj = transform.Find("mask");
        // An Image mask stops taking raycasts, so it does not block clicks while it fades.
        if (maskObj.GetComponent<SpriteRenderer>() == null)
        {
            maskObj.GetComponent<Image>().raycastTarget = false;
        }
        initData();

        // noEventList holds 1-based button numbers; "2,4" removes click handling from btns[1] and
        // btns[3]. This runs after the handlers were added above.
        if (noEventList != string.Empty)
        {
            string[] noEventArray = noEventList.Split(',');

            for (int i = 0; i < noEventArray.Length; i++)
            {
                Transform tr = btns[int.Parse(noEventArray[i]) - 1];

                if (tr.GetComponent<Button>() != null)
                {
                    Destroy(tr.GetComponent<Button>());
                    Destroy(tr.GetComponent<NewEventInterface>());
                }
                else
                {
                    Destroy(tr.GetComponent<NewEventInterface>());
                }
            }
        }


        if (TheDoor != null)
        {
            // Clicking the door calls passLevel with nextLevel.
            NewEventInterface.AddOnEvent(TheDoor, (go) =>
            {
                GameManager.passLevel(nextLevel);
            });
        }

        isInit = true;
    }

    private void Click_ChangeScene(Transform tr)
    {
    }

    /// <summary>
    /// 打开图层
    /// </summary>
    public void openMask()
    {
        // Shows the mask for 0.3 s, after which heidMask hides it.
        Util.SetActive(maskObj.gameObject, true);

        timerManager.GetInstance().addTimer(0.3f, heidMask);
    }


    /// <summary>
    /// 打开图层后等待时间
    /// </summary>
    /// <param name="id"></param>
    /// <param name="obj"></param>
    private void heidMask(int id, object obj)
    {
        Util.SetActive(maskObj.gameObject, false);
    }

    /// <summary>
    /// Returns the text after the first '_', or the whole string when there is none; "btn_3" gives
    /// "3" and "a_b_c" gives "b".
    /// </summary>
    private string GetItemIndex(string str)
    {
        string[] parts = str.Split('_');
        string index = string.Empty;

        if (parts.Length > 1)
        {
            index = parts[1];
        }
        else
        {
            index = parts[0];
        }

        return index;
    }

    /// <summary>
    /// 根据传入列表隐藏其他鬼子
    /// </summary>
    /// <param name="Overed_Dont_Open_guizi"></param>
    public void changeDontOpenGuizi(string Overed_Dont_Open_guizi)
    {
        // "-1" means no change; otherwise the string is a comma list of 1-based button numbers,
        // and each listed button is hidden.
        if (Overed_Dont_Open_guizi == "-1")
        {
            return;
        }
        if (Overed_Dont_Open_guizi != string.Empty)
        {
            string[] Overed_Dont_Open_guiziList = Overed_Dont_Open_guizi.Split(',');
            for (int i = 0; i < Overed_Dont_Open_guiziList.Length; i++)
            {
                Util.SetActive(btns[int.Parse(Overed_Dont_Open_guiziList[i]) - 1].gameObject, false);
            }
        }
    }

    /// <summary>
    /// 根据传入列表打开鬼子
    /// </summary>
    /// <param name="Overed_Open_guizi"></param>
    public void changeOpenGuizi(string Overed_Open_guizi)
    {
        if (Overed_Open_guizi == "-1")
        {
            return;
        }
        if (Overed_Open_guizi != string.Empty)
        {
            string[] Overed_Open_guiziList = Overed_Open_guizi.Split(',');

            for (int i = 0; i < Overed_Open_guiziList.Length; i++)
            {
                // Empty entries, such as the middle one in "1,,3", are skipped.
                if (Overed_Open_guiziList[i] == string.Empty)
                {
                    continue;
                }
                int tempIndex = int.Parse(Overed_Open_guiziList[i]) - 1;
                Util.SetActive(btns[tempIndex].gameObject, true);
            }
        }
    }

    /// <summary>
    /// 根据传入index修改值为false 保存
    /// </summary>
    public void ChangeValueToFlase(int index)
    {
        // index is 1-based; the value 0 is saved, isOvers[index-1] is cleared, and listeners are
        // notified.
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, index, 0);
        isOvers[index - 1] = false;
        changeValueEvent(index, false);
    }

    /// <summary>
    /// 根据传入index修改值为true 保存
    /// </summary>
    public void ChangeValueToTrue(int index)
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, index, 1);
        isOvers[index - 1] = true;
        changeValueEvent(index, true);
    }

    private void initData()
    {
        //把保存的数据算出来并且显示出来
        for (int i = 1; i <= btns.Length; i++)
        {
            // Only a stored value of 1 counts as finished.
            int overState = SQLManager.GetInstance().GetOverGuiZi(GameManager.cur_level, Cur_scene, i);
            bool isOver = false;
            if (overState == 1)
            {
                isOver = true;
            }
            isOvers[i - 1] = isOver;
        }

        Transform openGuiziRoot = root.Find("openGuiziRoot");

        // A child is shown when its saved state is above zero; its own children are items that are
        // hidden once recorded as picked up in this level.
        for (int i = 0; i < openGuiziRoot.childCount; i++)
        {
            int canOpen = SQLManager.GetInstance().GetGuiZiState(openGuiziRoot.GetChild(i).name, GameManager.cur_level, Cur_scene);

            if (canOpen > 0)
            {
                Util.SetActive(openGuiziRoot.GetChild(i).gameObject, true);
            }
            else
            {
                Util.SetActive(openGuiziRoot.GetChild(i).gameObject, false);
            }

            if (openGuiziRoot.GetChild(i).childCount > 0)
            {
                for (int j = 0; j < openGuiziRoot.GetChild(i).childCount; j++)
                {
                    bool isPicked = SQLManager.GetInstance().GetGetItemState(openGuiziRoot.GetChild(i).GetChild(j).name, GameManager.cur_level);
                    Util.SetActive(openGuiziRoot.GetChild(i).GetChild(j).gameObject, !isPicked);
                }
            }
        }

        Transform getItemRoot = root.Find("getItemRoot");
        for (int i = 0; i < getItemRoot.childCount; i++)
        {

            bool isPicked = SQLManager.GetInstance().GetGetItemState(getItemRoot.GetChild(i).name, GameManager.cur_level);

            Util.SetActive(getItemRoot.GetChild(i).gameObject, !isPicked);
        }

        // The open list is applied before the don't-open list, so a button named in both ends
        // hidden.
        changeOpenGuizi(SQLManager.GetInstance().GetAllCanOpenName(GameManager.cur_level, Cur_scene));
        changeDontOpenGuizi(SQLManager.GetInstance().GetAllDontCanOpenName(GameManager.cur_level, Cur_scene));

    }

    /// <summary>
    /// 传递值变化事件
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    private void changeValueEvent(int index, bool value)
    {
        if (ValueChange != null)
        {
            ValueChange(index, value);
        }
    }
}
