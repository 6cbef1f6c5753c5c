/*
 * Runs the store screen. Awake stores itself in instances, fills the counters and labels, wires
 * the buttons to onClick and subscribes changeGold and changeTips to GameManager so the counters
 * refresh. onClick starts a waiting display, requests the matching product and then resets
 * ADManager's lastShowAdTime. OnDestroy undoes the subscriptions and clears instances.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class storePanel : MonoBehaviour
{
    Transform goldBtn1;
    Transform allTipBtn;
    Transform root;
    Transform removeADBtn;
    Transform ReStoreBtn;
    Transform scrollRoot;
    Transform close_btn1;
    Transform firstPayBtn;
    Transform freeTip;
    Transform firstPayEd;
    /// <summary>
    /// tip6, tip13 and tip30 are assigned in the Inspector rather than found by path, so they must
    /// be set on the prefab.
    /// </summary>
    public Transform tip6, tip13, tip30;

    bool isClick = false;

    public Text myGold, myTips, price1, price2, price3,price4, price5, price6;
    
    public static storePanel instances;
 
    Text text1;
    Text text2;
    Text text3;
    Text text4;
    private void Awake()
    {
        instances = this;
        // changeGold and changeTips only write to the Inspector-assigned myGold and myTips, so
        // they can run before any transform lookup.
        changeGold();
        changeTips();

        
        root = transform.Find("root");
        text1 = transform.Find("lookVedio/Text").GetComponent<Text>();
        text2 = transform.Find("lookVedio/Text (1)").GetComponent<Text>();
        text3 = transform.Find("lookVedio/lookVedio (2)/Text (2)").GetComponent<Text>();
        text4 = transform.Find("Text (3)").GetComponent<Text>();
        text1.text = otherInfo.getInfo(511);
        text2.text = otherInfo.getInfo(333);
        text3.text = otherInfo.getInfo(42);
        text4.text = otherInfo.getInfo(334);
        
        freeTip = transform.Find("lookVedio");
        scrollRoot = transform;
        goldBtn1 = scrollRoot.Find("gold30");
        allTipBtn = scrollRoot.Find("allTip");
        removeADBtn = scrollRoot.Find("removeAD");
        ReStoreBtn = scrollRoot.Find("ReStore");
        close_btn1 = transform.Find("return");
        firstPayBtn = scrollRoot.Find("firstPay");
        firstPayEd = scrollRoot.Find("firstPayEd");
        NewEventInterface.AddOnEvent(goldBtn1, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(allTipBtn, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(removeADBtn, onClick,"ButtononClick");
        NewEventInterface.AddOnEvent(close_btn1, onClick,"ButtononClick");

        NewEventInterface.AddOnEvent(freeTip, onClick, "ButtononClick");
        NewEventInterface.AddOnEvent(firstPayBtn, onClick, "ButtononClick");
        NewEventInterface.AddOnEvent(tip6, onClick, "ButtononClick");
        NewEventInterface.AddOnEvent(tip13, onClick, "ButtononClick");
        NewEventInterface.AddOnEvent(tip30, onClick, "ButtononClick");
        
        // A stored firstPay of 1 swaps the first-purchase button for its already-bought marker.
        // onClick checks the same key again before buying.
        if (PlayerPrefs.GetInt("firstPay", 0) == 1)
        {
            heidFirstBuy();

        }
        GameManager.GetInstance().AddEvent_gold(changeGold);
        GameManager.GetInstance().AddEvent_tip(changeTips);
      
        // Each price label pairs with one product id: price1 6_tips, price2 25_tips, price3
        // 40_tips, price4 first_recharge, price5 all_tips, price6 remove_ad.
        price1.text = GameManager.payManager.GetPrice("6_tips");
        price2.text = GameManager.payManager.GetPrice("25_tips");
        price3.text = GameManager.payManager.GetPrice("40_tips");
        price4.text = GameManager.payManager.GetPrice("first_recharge");
        price5.text = GameManager.payManager.GetPrice("all_tips");
        price6.text = GameManager.payManager.GetPrice("remove_ad");

    }
   

    public void heidFirstBuy()
    {
        
        firstPayEd.gameObject.SetActive(true);
        firstPayBtn.gameObject.SetActive(false);
    }

    void changeGold()
    {
        
        // Example: a gold count of 45 shows X 45.
        myGold.text = "X " + GameManager.GetInstance().getGoldCount();
    }
    void changeTips()
    {
        
        myTips.text = "X " + GameManager.GetInstance().getTipsCount();
    }

    public void onClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == goldBtn1)
        {
            // Each paid branch calls showWaiting(30) before handing the request to GameManager or
            // payManager. This method neither waits for nor reads the result.
            GameManager.GetInstance().showWaiting(30);

            GameManager.GetInstance().BuyProduct("3");
           
        }
        else if (tr == allTipBtn)
        {
            GameManager.GetInstance().showWaiting(30);
            GameManager.GetInstance().buyAllHelp();
        }
        else if (tr == removeADBtn)
        {
            GameManager.GetInstance().showWaiting(30);
            GameManager.BuyAD();
            
        }
        else if (tr == ReStoreBtn)
        {
            GameManager.GetInstance().showWaiting(30);
            GameManager.payManager.Restore();
        }
        else if (tr == freeTip)
        {
            // The free-tip button buys nothing. It opens the SD panel and destroys the store.
            GameManager.GetInstance().showSDPanel();
            DestroyObject(gameObject);
        }
        else if (tr == firstPayBtn)
        {
            if (PlayerPrefs.GetInt("firstPay", 0) == 0)
            {
                GameManager.GetInstance().showWaiting(30);
                GameManager.GetInstance().BuyProduct("first_recharge");
            }
        }
        else if (tr == tip6)
        {
            GameManager.GetInstance().showWaiting(30);
            GameManager.GetInstance().BuyProduct("6_tips");
        }
        else if (tr == tip13)
        {
            // The button names and product ids differ: tip13 requests 25_tips and tip30 requests
            // 40_tips, matching price2 and price3.
            GameManager.GetInstance().showWaiting(30);
            GameManager.GetInstance().BuyProduct("25_tips");
        }
        else if (tr == tip30)
        {
            GameManager.GetInstance().showWaiting(30);
            GameManager.GetInstance().BuyProduct("40_tips");
        }
        
        else if (tr == close_btn1)
        {
            DestroyObject(gameObject);
        }
        // This runs after every branch, including close, so any click on the store sets
        // lastShowAdTime to 0.
        GetInstance<ADManager>.Instance().lastShowAdTime = 0;
    }

    /// <summary>
    /// Costs: 6 tips for 30 gold, 13 for 60 and 30 for 120. Any other count costs 0 gold. Example:
    /// tip 13 with 50 gold shows the shortage message. With 80 gold, setGoldCount(-60) is called, a
    /// success message is shown and 13 tips are added.
    /// </summary>
    void changeGoldToTip(int tip)
    {
        int gold = 0;
        if (tip == 6)
        {
            gold = 30;
        }
        else if (tip == 13)
        {
            gold = 60;
        }
        else if (tip == 30)
        {
            gold = 120;

        }
        int myGold = GameManager.GetInstance().getGoldCount();
        if (myGold < gold)
        {
            GameManager.GetInstance().showMessage("提示", "金币不足！", null);
        }
        else
        {
            GameManager.GetInstance().setGoldCount(-gold);
            GameManager.GetInstance().showMessage("恭喜", "购买成功！", null);
            GameManager.GetInstance().ChangeTipsCount(tip);
        }
        
    }

    
    void Update()
    {

    }

    private void OnDestroy()
    {
        // Without unsubscribing, GameManager would keep calling changeGold and changeTips on a
        // destroyed panel. instances is cleared so callers find no store.
        GameManager.GetInstance().DeleEvent_gold(changeGold);
        GameManager.GetInstance().DeleEvent_tip(changeTips);
        instances = null;
    }
}
