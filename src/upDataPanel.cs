/*
 * Shows an update prompt. Awake pops root in, wires the ok and no buttons to onClick, and writes
 * the current and newest versions from WX_ZFB_PayManager into the message text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class upDataPanel : MonoBehaviour
{

    Transform close_btn1, updata_btn, root;
    Text Tatilmessage, messageText;
    public Text tipText;

    // Use this for initialization
    void Awake()
    {
        root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = transform.Find("root/no");
        updata_btn = transform.Find("root/ok");
        Tatilmessage = transform.Find("root/message1").GetComponent<Text>();
        messageText = transform.Find("root/message").GetComponent<Text>();
        NewEventInterface.AddOnEvent(close_btn1, onClick);
        NewEventInterface.AddOnEvent(updata_btn, onClick);
        messageText.text = "当前版本：" + WX_ZFB_PayManager.GetInstance().Version + "-->最新版本：" + WX_ZFB_PayManager.GetInstance().NewVersion;
    }
    /// <summary>
    /// Overwrites both the title and the message, so calling it after instantiation replaces the
    /// version line written in Awake.
    /// </summary>
    public void showMessage(string tatil, string message)
    {
        Tatilmessage.text = tatil;
        messageText.text = message;
    }
    public void onClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(() =>
        {

            Destroy(gameObject);

        });
        // Both buttons close the panel. Ok also opens updataURL, with surrounding whitespace
        // trimmed off.
        if (tr == updata_btn)
        {
            print(WX_ZFB_PayManager.GetInstance().updataURL);

            Application.OpenURL(WX_ZFB_PayManager.GetInstance().updataURL.Trim());
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
