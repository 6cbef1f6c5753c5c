/*
 * The achievements showcase on the home screen. Each entry (showCJItemInfo) asks it to show one
 * achievement's description: showDetail puts the otherInfo text of that id in the detail view and
 * shows it, and a click on the view hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class showCJPanel_home : MonoBehaviour
{
    public static showCJPanel_home instance;
    public Transform detail;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        NewEventInterface.AddOnEvent(detail, Click);
    }

    public void showDetail(int id)
    {
        detail.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(id);
        detail.gameObject.SetActive(true);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        detail.gameObject.SetActive(false);
    }
}
