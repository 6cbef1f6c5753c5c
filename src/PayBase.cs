/*
 * Base class for payment back ends. Subclasses override init, Buyproduct and Restore, and call
 * initFinish once they are ready. Purchase success and failure are forwarded to the PayManager
 * instance, which grants rewards or shows the error.
 */
using UnityEngine;

public class PayBase : MonoBehaviour {

    // Use this for initialization
   public virtual void OnBuy(string productName)
    {
        GetInstance<PayManager>.Instance().OnBuy(productName);
    }


    public virtual void init()
    {

    }

    public virtual void initFinish()
    {
        // Sets the static ready flags and the hasInit pref, then tells the home panel, but only if
        // it already exists.
        PayManager.initFinish = true;
        GameManager.storeInitOk = true;
        PlayerPrefs.SetInt("hasInit",1);
        if (homePanel.instance != null)
        {
            homePanel.instance.storeIsInitOk();
        }
    }
    public virtual string GetPrice(string productName)
    {
        // A name missing from PayManager.productPrice throws KeyNotFoundException. For example, a
        // price of 6 gives "6 元".
        return PayManager.productPrice[productName]+" 元";
    }

    public virtual void payFail(string info)
    {
        GetInstance<PayManager>.Instance().payFail(info);
    }

    public virtual void Buyproduct(string productName)
    {

    }


    public virtual void Restore()
    {

    }
    public virtual void showLog(string info)
    {
        print(info);
    }
}
