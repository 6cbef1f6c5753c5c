/*
 * Connects Unity to the Android activity for WX and ZFB payment calls and an app version check. A
 * caller registers a target object and two method names with UsePayManager. Results arriving on
 * this object through PayResult_WX, PayResult_ZFB or PayFail are passed to that target with
 * SendMessage. GetInstance creates the singleton on a GameObject named WX_ZFB_PayManager, and
 * Awake keeps that object across scene loads. Only one purchase is tracked at a time, through
 * payProductID.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class WX_ZFB_PayManager : MonoBehaviour
{
    static WX_ZFB_PayManager Instance;

    GameObject CallBOBJ;

    public int Version;
    public int NewVersion;

    public string updataURL;
    public static WX_ZFB_PayManager GetInstance()
    {
        // Awake runs during AddComponent on the new active object and assigns Instance too, so
        // both paths leave the same component.
        if (Instance == null)
        {
            GameObject instObj = new GameObject();
            instObj.name = "WX_ZFB_PayManager";
            Instance = instObj.AddComponent(typeof(WX_ZFB_PayManager)) as WX_ZFB_PayManager;
        }
        return Instance;
    }

    public void UsePayManager(GameObject cbOBJ, string successMethod, string FailMethod)
    {
        // Until this is called, CallBOBJ is null and every payment result is dropped without
        // notice.
        CallBOBJ = cbOBJ;
        CbSuccessMethod = successMethod;
        CbFailMethod = FailMethod;
    }

    string CbSuccessMethod;
    string CbFailMethod;


    /// <summary>
    /// The product of the purchase in progress; PayResult_WX reports it on success.
    /// </summary>
    string payProductID = string.Empty;
    // Use this for initialization
    void Awake()
    {
        Instance = this;

        DontDestroyOnLoad(gameObject);
        if (GameManager.是否是审核包)
            return;
    }

    void checkVersion()
    {
        StartCoroutine(UploadConfig());
    }

    IEnumerator UploadConfig()
    {
        // A query string that changes with the clock makes each request a distinct URL.
        string random = System.DateTime.Now.ToString("yyyymmddhhmmss");
        WWW www = new WWW(GameManager.updataURL + "/" + GameManager.GameID + ".txt" + "?v=" + random);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
        }
        else
        {            
            // The first line must be an integer version and the second the update URL. int.Parse
            // throws on any other first line, and a one-line reply throws
            // IndexOutOfRangeException. Splitting on '\n' alone leaves a trailing '\r' on each
            // line; int.Parse accepts it as trailing white space, but updataURL keeps it.
            string[] lines = www.text.Split('\n');
            NewVersion = int.Parse(lines[0]);
            updataURL = lines[1];
            // Example: with Version 3 and a first line of 4, the update panel is loaded. An equal
            // or lower number does nothing.
            if (NewVersion > Version)
            {
                PanelManager.GetInstance().LoadOther("Prefabs/public/upDataPanel", GameObject.Find("Canvas_ui/Root").transform);
            }
        }
    }


    void getVersion()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getVersion");

    }
    public void onReqGetVersion(string Version)
    {
        // A version that is not numeric is caught and ignored, so no check runs. A valid one
        // starts the download coroutine.
        try
        {
            this.Version = int.Parse(Version);
            checkVersion();
        }
        catch
        {
        }

    }

    /// <summary>
    /// 选择支付方式购买商品
    /// </summary>
    /// <param name="type">WX 或 ZFB</param>
    /// <param name="productID"></param>
    /// <param name="price"></param>
    /// <param name="boby"></param>
  public void BuyProduct(string type, string productID,float price, string boby = "")
    {
        // Saved for PayResult_WX. A second purchase started before the result arrives overwrites
        // it.
        payProductID = productID;
        // Any type other than "WX" or "ZFB" does nothing, and no failure is reported.
        if (type == "WX")
        {
            _PayWX(productID, price);
        }
        else if (type == "ZFB")
        {
            _PayZFB(productID, price, boby);
        }

    }

    /// <summary>
    /// Only "XX" has fixed text; any other id is used as its own description.
    /// </summary>
    string GetProductBoby(string productID)
    {
        switch (productID)
        {
            case "XX":
                return "超级大礼包";
            default:
                return productID;
        }
    }

    public void PayFail(string info)
    {
        if (CallBOBJ != null)
        {
            CallBOBJ.SendMessage(CbFailMethod, info);
        }
    }

    void _PayWX(string productID, float price)
    {
        string productBoby = GetProductBoby(productID);
        // WX takes the price in fen. For example, 6 yuan becomes 600, sent as the string "600".
        float priceInFen = price * 100;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getPayWeiXin", productBoby, priceInFen+string.Empty);

    }

    public void PayResult_WX(string info)
    {
        // On success the target's success method receives the saved payProductID, not info.
        // Strings other than the three checked here are ignored.
        if (info == "SUCCESS")
        {
            print(payProductID+"  购买成功！");
            if (CallBOBJ != null)
            {
                CallBOBJ.SendMessage(CbSuccessMethod, payProductID);
             
            }
        }
        else if (info == "NOTPAY")
        {
           
            PayFail("支付被取消");
        }
        else if (info == "PAYERROR")
        {
            PayFail("支付失败");

        }

    }



    void _PayZFB(string productID,float price,string productBoby)
    {

        // An empty body falls back to the product id. BuyProduct's default argument is "", so a
        // call without a body ends up here.
        if (productBoby == string.Empty)
        {
            productBoby = productID;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // ZFB gets the price in yuan as a string, for example "6".
        jo.Call<string>("Alipay", productBoby,productID,price+string.Empty);

    }



    public void PayResult_ZFB(string info)
    {

        // The ZFB reply string itself goes to the success method, while the WX path sends
        // payProductID.
        if (CallBOBJ != null)
        {
            CallBOBJ.SendMessage(CbSuccessMethod, info);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnApplicationFocus(bool hasFocus)
    {
        // When GameManager.是否是审核包 is set, or when focus is lost, nothing happens. Otherwise, on
        // regaining focus, the activity is asked to query orders.
        if (GameManager.是否是审核包)
            return;
        if (!hasFocus)
            return;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("reqOrderQuery");
    }

    public void printLog(string log)
    {
        print(log);
    }
}
