/*
 * A level-select panel. Start finds its buttons under the child "root", tweens root in, wires up
 * the click handlers and uses saved level state to choose which reset and unlock buttons show.
 * Level buttons ask GameManager to load a level. Reset buttons for levels 1 to 3 open a confirm
 * prefab, while those for levels 4 to 6 charge gold and clear the data at once. The return button
 * shrinks the panel before destroying it and showing the home panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelPanel : MonoBehaviour
{
    public  static LevelPanel    instance;
    private Transform return_btn;
    private Transform level_btn1;
    private Transform level_btn2;
    private Transform level_btn3;
    private Transform level_btn4;
    private Transform level_btn5;
    private Transform level_btn6;
    private Transform level_btn7;
    private Transform root;
    private Transform clearData_btn1;
    private Transform clearData_btn2;
    private Transform clearData_btn3;
    private Transform clearData_btn4;
    private Transform clearData_btn5;
    private Transform clearData_btn6;
    private Transform addGold_btn;
    public  Transform unlock2_btn;
    public  Transform unlock3_btn;
    private Text      tidhi;
    private Text      goldText;
    public  Text      text2;
    public  Text      text3;
    /// <summary>
    /// The level picked by the last reset click for levels 1 to 3; it is written before the reData
    /// prefab is loaded under this panel.
    /// </summary>
    public  int       reDataLevel;
    public  int       seleUnlockNumb;
    private string    price = string.Empty;   //解锁价格购买
    void Start()
    {
        instance          = this;
        GameManager.GetInstance();
        root              = transform.Find("root");
        // The level buttons are children of root named "1" to "7"; if a name is missing, the field
        // stays null and the registration calls below throw.
        level_btn1        = root.Find("1");
        level_btn2        = root.Find("2");
        level_btn3        = root.Find("3");
        level_btn4        = root.Find("4");
        level_btn5        = root.Find("5");
        level_btn6        = root.Find("6");
        level_btn7        = root.Find("7");
        return_btn        = root.Find("return");
       
        // Grows root to scale 1 over 0.4 s with the overshooting OutBack ease.
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        tidhi             = root.Find("tishi").GetComponent<Text>();
        clearData_btn1    = root.Find("ClearData/1");
        clearData_btn2    = root.Find("ClearData/2");
        clearData_btn3    = root.Find("ClearData/3");
        clearData_btn4    = root.Find("ClearData/4");
        clearData_btn5    = root.Find("ClearData/5");
        clearData_btn6    = root.Find("ClearData/6");
        addGold_btn       = root.Find("gold/add");

        // Level and unlock buttons are registered through EventInterface by handler name. The
        // reset and gold buttons below use NewEventInterface with the Click1 delegate instead.
        EventInterface.AddOnEvent(return_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(level_btn1.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(level_btn2.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(level_btn3.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(level_btn4.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(level_btn5.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(level_btn6.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(level_btn7.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(unlock2_btn.gameObject, gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(unlock3_btn.gameObject, gameObject, "Click", "ButtononClick");

        // All seven share Click1, which tells them apart by comparing the clicked transform with
        // the cached fields.
        NewEventInterface.AddOnEvent(clearData_btn1, Click1);
        NewEventInterface.AddOnEvent(clearData_btn2, Click1);
        NewEventInterface.AddOnEvent(clearData_btn3, Click1);
        NewEventInterface.AddOnEvent(clearData_btn4, Click1);
        NewEventInterface.AddOnEvent(clearData_btn5, Click1);
        NewEventInterface.AddOnEvent(clearData_btn6, Click1);
        NewEventInterface.AddOnEvent(addGold_btn,   Click1);

        // A reset button is switched on only for a passed level; buttons for unpassed levels keep
        // the active state the prefab gave them.
        if (GameManager.GetPassLevel(1)) { clearData_btn1.gameObject.SetActive(true); }
        if (GameManager.GetPassLevel(2)) { clearData_btn2.gameObject.SetActive(true); }
        if (GameManager.GetPassLevel(3)) { clearData_btn3.gameObject.SetActive(true); }
        if (GameManager.GetPassLevel(4)) { clearData_btn4.gameObject.SetActive(true); }
        if (GameManager.GetPassLevel(5)) { clearData_btn5.gameObject.SetActive(true); }
        if (GameManager.GetPassLevel(6)) { clearData_btn6.gameObject.SetActive(true); }

        goldText       = root.Find("gold/Text").GetComponent<Text>();
        tidhi.text     = otherInfo.getInfo(1);
        string price1  = otherInfo.getInfo(5);
        // The gold label and the level 2 and 3 states are drawn last, so init overrides the
        // passed-level checks above for reset buttons 2 and 3.
        updataGold();
        init();
    }



    /// <summary>
    /// A level state of 1 counts as unlocked and shows the reset button in place of the unlock
    /// button. Any other value shows the unlock button, with its text built from langChange plus
    /// price.
    /// </summary>
    private void init()
    {
        if(GameManager.GetLevelState(2) == 1)
        {
            text2.text = "已解锁";
            unlock2_btn.gameObject.SetActive(false);
            clearData_btn2.gameObject.SetActive(true);
        }
        else
        {
            text2.text = "未解锁";
            unlock2_btn.gameObject.SetActive(true);
            clearData_btn2.gameObject.SetActive(false);
            unlock2_btn.Find("Text").GetComponent<Text>().text = langChange.GetUnlockAheadText() + price;
        }


        if (GameManager.GetLevelState(3) == 1)
        {
            text3.text = "已解锁";
            unlock3_btn.gameObject.SetActive(false);
            clearData_btn3.gameObject.SetActive(true);
        }
        else
        {
            text3.text = "未解锁";
            unlock3_btn.gameObject.SetActive(true);
            clearData_btn3.gameObject.SetActive(false);
            unlock3_btn.Find("Text").GetComponent<Text>().text = langChange.GetUnlockAheadText() + price;
        }







    }
    private void showReturn()
    {
        return_btn.gameObject.SetActive(true);
    }
    //购买解锁后需要刷新状态显示
    public void Unlock()
    {
        init();
    }
    /// <summary>
    /// Writes GameManager's current gold count into the gold label as text.
    /// </summary>
    private void updataGold()
    {
        goldText.text = GameManager.GetInstance().getGoldCount() + string.Empty;

    }
    void Update()
    {
    }
    //销毁
    private void destory()
    {
        // Shrinks root to zero over 0.4 s and destroys the panel when the tween is killed. The
        // home panel is shown right away, not after the tween ends.
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        homePanel.instance.show();
    }
    //需要重置的按钮点击
    private void Click1(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Levels 1 to 3 store the level and open the reData prefab as a child of this panel.
        // Levels 4 to 6 charge gold and clear the level data at once. The gold button opens the
        // shop.
        if (tr == clearData_btn1)
        {
            reDataLevel     = 1;
            PanelManager.GetInstance().LoadOther("Prefabs/public/reData", transform);
         
        }
        else if(tr==clearData_btn2)
        {
            reDataLevel     = 2;
            PanelManager.GetInstance().LoadOther("Prefabs/public/reData", transform);
        }
        else if (tr == clearData_btn3)
        {
            reDataLevel     = 3;
            PanelManager.GetInstance().LoadOther("Prefabs/public/reData", transform);
        }
        else if (tr == clearData_btn4)
        {
            // If the charge succeeds, the level's data is deleted and its reset button hidden;
            // otherwise the shop opens with tip 8.
            if (buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(4);
                tr.gameObject.SetActive(false);
            }
            else
            {
                showBay();
            }
        }
        else if (tr == clearData_btn5)
        {
            if(buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(5);
                tr.gameObject.SetActive(false);
            }
            else
            {
                showBay();
            }
        }
        else if (tr == clearData_btn6)
        {
            if (buyClearData())
            {
                GameInfoDataManager.GetInstance().deleLevelData(6);
                tr.gameObject.SetActive(false);
            }
            else
            {
                showBay();
            }
        }
        else if(tr==addGold_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/shopPanel", transform);
        }        
        // Called after every branch, so a charge made by buyClearData shows at once.
        updataGold();
    }

    /// <summary>
    /// Opens the shop prefab under this panel, then shows tip 8 through GameManager.
    /// </summary>
    private void showBay()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/shopPanel", transform);
        GameManager.GetInstance().showTip(8);
    }

    /// <summary>
    /// Charges a fixed 20 gold if the balance allows it. Example: with 35 gold, 15 is written to
    /// the "goldCount" key and passed to addGold, and the method returns true. With 19 gold nothing
    /// changes and it returns false.
    /// </summary>
    private bool buyClearData()
    {
        if(GameManager.GetInstance().getGoldCount()>=20)
        {
            int newGold = GameManager.GetInstance().getGoldCount() - 20;     
            PlayerPrefs.SetInt("goldCount", newGold);
            GameManager.GetInstance().addGold(newGold);
            return true;
        }
        else
        {
            return false;
        }
    }

    //通用按钮点击
    public void Click(GameObject go)  
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        var inst = GameManager.GetInstance();
        // Each button is found by comparing its transform with the fields cached in Start; a
        // transform that matches none of them only plays the click sound.
        Transform tr = go.transform;
        //返回按钮
        if (tr == return_btn)
        {
            // The return button is hidden first so it cannot be pressed again while the panel
            // closes.
            return_btn.gameObject.SetActive(false);
           
            // Root shrinks twice: first this 0.3 s tween, then the 0.4 s tween in destory, which
            // also destroys the panel.
            root.DOScale(0, 0.3f).SetEase(Ease.InBack).OnKill(() =>
            {
                destory();
            });
        }
        else if (tr == level_btn1)
        {
            // Level buttons 1 to 7 pass their own number straight to GameManager.loadLevel.
            inst.loadLevel(1);

        }
      
        else if (tr == level_btn2)
        {
            inst.loadLevel(2);

        }
      
        else if (tr == level_btn3)
        {
            inst.loadLevel(3);

        }
        
        else if (tr == level_btn4)
        {
            inst.loadLevel(4);

        }

        else if (tr == level_btn5)
        {
            inst.loadLevel(5);
        }
        else if (tr == level_btn6)
        {
            inst.loadLevel(6);

        }
        else if (tr == level_btn7)
        {
            inst.loadLevel(7);
        }

    }

    public void openmessageBox()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/messageBoxPanel", transform);
    }

}
