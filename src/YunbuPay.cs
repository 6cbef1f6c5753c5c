/*
 * PayBase back end that drives a Java SDK class through AndroidJavaClass. Product keys map to the
 * numeric ids 1 to 5 for the SDK and back again for results. Results arrive as JSON strings parsed
 * into ybConfig, whose productId holds the numeric id as text. Success goes on to PayManager.OnBuy
 * and failure to PayManager.payFail.
 */
using UnityEngine;

public class YunbuPay : PayBase
{

    AndroidJavaClass jc;        //these are for java
    AndroidJavaObject currentActivity;

    string sdkClase = "com.hundong.yunbuSDK.YunbuPay";
    // Use this for initialization

    public override void init()
    {
        jc = new AndroidJavaClass(sdkClase);
        currentActivity = jc.CallStatic<AndroidJavaObject>("instance");
        // initFinish runs before initSdk, so the store is marked ready without waiting for the
        // SDK.
        initFinish();
        currentActivity.Call("initSdk");

    }

    int getProductID(string productName)
    {
        // The three tips products have no case here and map to 0.
        switch (productName)
        {
            case PayManager.ADS:
                return 1;
            case PayManager.ALLTIP:
                return 2;
            case PayManager.GOLD30:
                return 3;
            case PayManager.FRISTPAY:
                return 4;
            case PayManager.GAMEPASS:
                return 5;
        }
        return 0;
    }

    string getProductName(int id)
    {
        switch (id)
        {
            case 1:
                return PayManager.ADS;
            case 2:
                return PayManager.ALLTIP;
            case 3:
                return PayManager.GOLD30;
            case 4:
                return PayManager.FRISTPAY;
            case 5:
                return PayManager.GAMEPASS;
        }
        return string.Empty;
    }

    public override void Buyproduct(string productName)
    {
        print("buy");
        // Sends the id, description and yuan price as strings; for ALLTIP these are "2", its
        // description and "25".
        currentActivity.Call("buyproduct",getProductID(productName)+string.Empty, PayManager.productBoby[productName], PayManager.productPrice[productName]+string.Empty);
    }

    public override void OnBuy(string productName)
    {
        ybConfig conf = ybConfig.CreateFromJSON(productName);

        print("con.orderID =" + conf.orderID);
        print("con.productId =" + conf.productId);


        productName = conf.productId;
        // productId must be numeric text, or int.Parse throws. An id outside 1 to 5 maps to an
        // empty name, and its productBoby lookup then throws KeyNotFoundException.
        int id = int.Parse(productName);

        GameManager.GetInstance().showMessage("恭喜", "商品<" + PayManager.productBoby[getProductName(id)] + ">购买成功，感谢您的支持！");
        base.OnBuy(getProductName(id));
    }

    public void payOtherFail(string productName)
    {
        ybConfig conf = ybConfig.CreateFromJSON(productName);

        print("con.orderID =" + conf.orderID);
        print("con.productId =" + conf.productId);

        // The product id text itself becomes the failure message shown to the player.
        base.payFail(conf.productId);
    }

    /// <summary>
    /// Declared with new, so a call through a PayBase reference runs PayBase.payFail instead. This
    /// version passes "支付取消" whatever the JSON holds, which opens the extra panel in
    /// PayManager.payFail.
    /// </summary>
    public new void payFail(string productName)
    {
        ybConfig conf = ybConfig.CreateFromJSON(productName);

        print("con.orderID =" + conf.orderID);
        print("con.productId =" + conf.productId);

        base.payFail("支付取消");
    }
    public void QuitGame(string info)
    {
        Application.Quit();

    }

}


/// <summary>
/// JsonUtility fills public fields by matching names, so the JSON keys must be orderID and
/// productId.
/// </summary>
public class ybConfig
{
    /// <summary>
    /// 订单编号
    /// </summary>
    public int orderID;

    /// <summary>
    /// 商品ID
    /// </summary>
    public string productId;


    public static ybConfig CreateFromJSON(string jsonString)
    {
        return JsonUtility.FromJson<ybConfig>(jsonString);
    }
}
