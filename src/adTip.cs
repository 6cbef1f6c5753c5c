/*
 * Shows the remove-ads prompt. Awake finds the title, close, ok and buy nodes, fills the title and
 * the ok label from otherInfo entries 37 and 11, pops the root in, and routes all three buttons to
 * Click. Buy starts a "remove_ad" purchase, and every button then shrinks and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class adTip : MonoBehaviour
{


    Transform close_btn1;
    Transform root;
    Transform close_btn2;
    Transform buyAD;
    Text Tatilmessage;
    Text messageText;
    public Text tipText;
    void Awake()
    {

        root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = transform.Find("root/close");
        close_btn2 = transform.Find("root/ok");
        buyAD = transform.Find("root/buy");
        Tatilmessage = transform.Find("root/message1").GetComponent<Text>();
        messageText = transform.Find("root/ok/Text").GetComponent<Text>();
        Tatilmessage.text = otherInfo.getInfo(37); 
        messageText.text = otherInfo.getInfo(11);

        NewEventInterface.AddOnEvent(close_btn1, Click);
        NewEventInterface.AddOnEvent(close_btn2, Click);
        NewEventInterface.AddOnEvent(buyAD, Click);
    }
    /// <summary>
    /// This overwrites the Awake defaults, so call it after Awake; message sets the ok button's
    /// label.
    /// </summary>
    public void showMessage(string tatil, string message)
    {
        Tatilmessage.text = tatil;
        messageText.text = message;
    }
    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if(tr == buyAD)
        {
            // The waiting indicator goes up before the purchase call.
            GameManager.GetInstance().showWaiting(30);
            GameManager.payManager.Buyproduct("remove_ad");
        }
            // The panel closes without waiting for the purchase result.
            Close();
    }
    void Close()
    {
        root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(delegate
        {
            GameObject.Destroy(gameObject);
        });
    }
    // Update is called once per frame
    void Update()
    {

    }
}
