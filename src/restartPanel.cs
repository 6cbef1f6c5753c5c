/*
 * Asks whether to restart. Start builds the same dialog layout as reData with a different first
 * text. Click either closes the dialog and shows the home panel, or wipes saved data and returns
 * home.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class restartPanel : MonoBehaviour
{
    Transform close_btn, root;
    Transform cancel_btn;
    Transform YES_btn;
    Text te1, te2;
    // Use this for initialization
    void Start()
    {
        close_btn = transform.Find("root/close");
        cancel_btn = transform.Find("root/quxiao");
        YES_btn = transform.Find("root/yes");
        root = transform.Find("root");
        te1 = root.Find("Text").GetComponent<Text>();
        te2 = root.Find("Text1").GetComponent<Text>();

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(cancel_btn, Click);
        NewEventInterface.AddOnEvent(close_btn, Click);
        NewEventInterface.AddOnEvent(YES_btn, Click);

        te1.text = otherInfo.getInfo(8);
        te2.text = otherInfo.getInfo(9);
        YES_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(10);
        cancel_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(11);
    }

    void Click(Transform tr)
    {
        // Cancel and close share one path. The shrink tween destroys the panel when it ends, but
        // homePanel.instance.show() runs at once rather than after the animation.
        if (tr == cancel_btn || tr == close_btn)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => {

                Destroy(gameObject);

            });
            homePanel.instance.show();
        }
        else if (tr == YES_btn)
        {
            // Reuses reData's static reset, which clears PlayerPrefs, game events and SQL data
            // before goHome is called.
            reData.clearAllData();

            GameManager.GetInstance().goHome(string.Empty);
        }

    }
}
