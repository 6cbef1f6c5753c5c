/*
 * Popup where the player picks the WX or ZFB payment for one product. Awake caches the child
 * transforms, scales the root in with a tween and sends clicks on both buttons, the panel, its
 * background and the close button to Click. SetpayItem must run before a button press so productID
 * is set. Every click closes the panel, and a pay button first starts the purchase.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class WX_ZFB_payPanel : MonoBehaviour {

    // Use this for initialization
    Transform root;

    Transform WXBtn;
    Transform ZFBBtn;

    Transform bg;

    Transform closeBtn;



    string productID;

    bool isclose=false;

    Text productBoby;
    private void Awake()
    {
        root = transform.Find("root");
        productBoby = root.Find("tt").GetComponent<Text>();
        WXBtn = root.Find("WXBtn");
        ZFBBtn = root.Find("ZFBBtn");
        bg = root.Find("bg");
        closeBtn = root.Find("closeBtn");
        root.DOScale(new Vector3(1,1,1), 0.4f).SetEase(Ease.OutBack);


        NewEventInterface.AddOnEvent(WXBtn, Click);
        NewEventInterface.AddOnEvent(ZFBBtn, Click);
        NewEventInterface.AddOnEvent(transform, Click);
        NewEventInterface.AddOnEvent(bg, Click);
        NewEventInterface.AddOnEvent(closeBtn, Click);
    }

    public void SetpayItem(string productID)
    {
        this.productID = productID;
        // An id missing from PayManager's tables throws KeyNotFoundException.
        productBoby.text= "购买信息："+PayManager.productBoby[productID]+" "+PayManager.productPrice[productID]+" 元";
    }


    void Click(Transform tr)
    {
        // isclose ignores clicks during the closing tween, so a purchase cannot start twice.
        if (isclose) return;
        if (tr == WXBtn)
        {
            // Shows the waiting overlay (argument 30) before handing off. PayManager.OnBuy closes
            // it on success.
            GameManager.GetInstance().showWaiting(30);
            WX_ZFB_PayManager.GetInstance().BuyProduct("WX", productID, PayManager.productPrice[productID]);
        }else if (tr == ZFBBtn)
        {
            GameManager.GetInstance().showWaiting(30);
            // ZFB also gets a body made of the description, "--" and GameManager.GameID.
            WX_ZFB_PayManager.GetInstance().BuyProduct("ZFB", productID, PayManager.productPrice[productID], PayManager.productBoby[productID]+"--"+GameManager.GameID);
        }
        Close();
    }


    void Close()
    {
        isclose = true;
        // The object is destroyed in OnKill, which DOTween also calls when the tween completes and
        // is auto-killed.
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack) .OnKill(()=>
        {
            Destroy(gameObject);
        });
    }
}
