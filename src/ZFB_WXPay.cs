/*
 * PayBase back end built on WX_ZFB_PayManager. init registers this object's OnBuy and payFail as
 * the result callbacks and marks the store ready. Buyproduct closes the waiting overlay and opens
 * the pay panel for the chosen product.
 */
using UnityEngine;

public class ZFB_WXPay : PayBase
{

 
    // Use this for initialization
  
    public override void init()
    {
        WX_ZFB_PayManager.GetInstance().UsePayManager(gameObject, "OnBuy", "payFail");
        initFinish();
    }
    public override void Buyproduct(string productName)
    {
        GameObject.Find("GameManager").SendMessage("closeWaiting");
        GameObject payPanel = (GameObject)PanelManager.GetInstance().LoadOther("Prefabs/public/WX_ZFB_payPanel", GameObject.Find("Canvas_ui/Root").transform);

        payPanel.GetComponent<WX_ZFB_payPanel>().SetpayItem(productName);
  
    }

    public override void OnBuy(string productName)
    {
        // The description lookup throws KeyNotFoundException for an unknown key before any reward
        // is granted.
        GameManager.GetInstance().showMessage("恭喜", "商品<" + PayManager.productBoby[productName] + ">购买成功，感谢您的支持！");

        base.OnBuy(productName);
    }

}
