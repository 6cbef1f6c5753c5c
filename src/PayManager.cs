/*
 * Coordinates purchases. Start fills the static price, description and gold tables, takes the
 * ZFB_WXPay back end and initialises it. Buyproduct hands a request to that back end, or reports
 * it as paid at once when GameManager.isDbug is set. Back ends report success through OnBuy, which
 * grants the reward for each product key, and report failure through payFail. The pay panel and
 * the back ends read the static tables, so the tables must be filled before any price or
 * description lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class PayManager : MonoBehaviour
{
    public static bool initFinish = false;

    public const string ADS = "remove_ad";
  public const string ALLTIP = "all_tips";
 public const string GOLD30 ="3";
  public const string FRISTPAY = "first_recharge";
  public const string GAMEPASS = "4";
    public const string TIPS_6 = "6_tips";

    public const string TIPS_13 = "25_tips";
    public const string TIPS_30 = "40_tips";
    /// <summary>
    /// rmb 单位是元
    /// </summary>
    public static Dictionary<string, float> productPrice = new Dictionary<string, float>();

    /// <summary>
    /// Text shown in the pay panel and in success messages. It uses the same keys as productPrice.
    /// </summary>
    public static Dictionary<string, string> productBoby = new Dictionary<string, string>();

    /// <summary>
    /// Only five keys are filled in here, so the three tips products have no gold entry.
    /// </summary>
    public static Dictionary<string, int> GoldS = new Dictionary<string, int>();

    public PayBase paybase;

 
   string orldID = string.Empty;
    // Use this for initialization
    void Start()
    {
        // Fills the tables before the back end is created and initialised, so its lookups find
        // entries.
        initproductInfo();
        paybase = GetInstance<ZFB_WXPay>.Instance();
        paybase.init();
    }

    /// <summary>
    /// Uses Add on static dictionaries. Dictionary.Add throws ArgumentException on a duplicate key,
    /// so a second call in the same run, for example from a second PayManager starting, throws.
    /// </summary>
    void initproductInfo()
    {
        productPrice.Add(ADS, 1);
        productPrice.Add(ALLTIP, 25);
        productPrice.Add(GOLD30, 6);
        productPrice.Add(GAMEPASS, 1);
        productPrice.Add(FRISTPAY, 1);
        productPrice.Add(TIPS_6, 3);
        productPrice.Add(TIPS_13, 6);
        productPrice.Add(TIPS_30, 12);
        productBoby.Add(ADS,"去除游戏内广告");
        productBoby.Add(ALLTIP, "所有关卡全部提示");
        productBoby.Add(GOLD30, "30个金币");
        productBoby.Add(GAMEPASS, "跳过一个小游戏");
        productBoby.Add(FRISTPAY, "一元首充");
        productBoby.Add(TIPS_6, "12个提示");
        productBoby.Add(TIPS_13, "25个提示");
        productBoby.Add(TIPS_30, "40个提示");
       
        GoldS.Add(ADS, 0);
        GoldS.Add(ALLTIP, 0);
        GoldS.Add(GOLD30, 30);
        GoldS.Add(GAMEPASS, 0);
        GoldS.Add(FRISTPAY, 15);
    }

    // Update is called once per frame
    void Update()
    {

    }


    public static string GetProductName(int level)
    {
        return string.Empty;
    }

    public void payFail(string info)
    {
        // Runs the GameManager object's Failed handler before the message is shown. If no object
        // named GameManager exists, Find returns null and this line throws.
        GameObject.Find("GameManager").SendMessage("Failed");

        GameManager.GetInstance().showMessage("提示",info);

        // Only the exact text "支付取消" opens the extra panel. YunbuPay.payFail sends that text,
        // while a WX NOTPAY result arrives as "支付被取消".
        if (info == "支付取消")
        {
            GameManager.GetInstance().showSDPanel();
        }

    }

    public string GetPrice(string productName)
    {
        return paybase.GetPrice(productName);
    }
    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="productName"></param>
    public void Buyproduct(string productName)
    {
        orldID = System.DateTime.Now.ToFileTimeUtc().ToString();
        // In debug mode the purchase counts as paid at once, with no panel or SDK call. With
        // ZFB_WXPay, paybase.OnBuy shows the success message and then reaches OnBuy here.
        if (GameManager.isDbug)
        {
            paybase.OnBuy(productName);
            return;
        }

        paybase.Buyproduct(productName);
    }


    /// <summary>
    /// 购买成功的产品
    /// </summary>
    /// <param name="productName"></param>
   public void OnBuy(string productName)
    {
        // Closes the waiting overlay before the reward is applied, whatever the product.
        GameObject.Find("GameManager").SendMessage("closeWaiting");

        // A product name that matches no case falls through and grants nothing.
        switch(productName)
        {
            case ALLTIP:
                GameManager.GetInstance().RestoreAds();
                // Persists the allTip flag. The Buyhelp message is sent only when no home panel
                // instance exists.
                PlayerPrefs.SetInt("allTip", 1);
                if (homePanel.instance == null)
                    GameObject.Find("GameManager").SendMessage("Buyhelp");
                GameManager.GetInstance().SetbuyPageCount();
                break;

            case ADS:
                // The ads pref is saved before the GameManager handlers run, and any open ad panel
                // is closed.
                PlayerPrefs.SetInt("ads", 1);
                GameManager.GetInstance().deleADS();
                GameObject.Find("GameManager").SendMessage("RestoreAds");
                if (NowShowADPanel.instance != null)
                {
                    NowShowADPanel.instance.close();
                }
                break;

            case GOLD30:
                GameManager.GetInstance().setGoldCount(35);
                if (helpPanel.instance != null)
                {
                    helpPanel.instance.upDataGoldShow();
                }
                break;
            case FRISTPAY:
                // The first recharge adds 6 tips and saves firstPay. If the store panel is open,
                // its first-buy offer is hidden right away.
                GameManager.GetInstance().ChangeTipsCount(6);
                PlayerPrefs.SetInt("firstPay", 1);

                if (storePanel.instances !=null) 
                storePanel.instances.heidFirstBuy();
                break;
                // Each tips pack adds the count in its description: TIPS_6 adds 12, TIPS_13 adds
                // 25 and TIPS_30 adds 40.
                case TIPS_6:
                GameManager.GetInstance().ChangeTipsCount(12);
                break;

                case TIPS_13:
                GameManager.GetInstance().ChangeTipsCount(25);
                break;
            case TIPS_30:
                GameManager.GetInstance().ChangeTipsCount(40);
                break;
            case GAMEPASS:
                // Applies only when a mini game is recorded. It saves xiaoGamePass plus that name,
                // opens the game's baseGuizi if its transform still exists (Unity's bool test
                // fails for destroyed objects), then clears both fields so a repeated success
                // grants nothing.
                if (GameManager.xiaoGame != string.Empty)
                {
                    PlayerPrefs.SetInt("xiaoGamePass"+GameManager.xiaoGame, 1);

                    if (GameManager.xiaoGameTR)
                    {
                        GameManager.xiaoGameTR.GetComponent<baseGuizi>().onOpen();
                    }
                    GameManager.xiaoGame = string.Empty;
                    GameManager.xiaoGameTR = null;
                    
                }
                break;
        }

    }

    public void  Restore()
    {
        // The PayBase and ZFB_WXPay versions of Restore are empty, so with the current back end
        // nothing happens.
        paybase.Restore();
    }
}
