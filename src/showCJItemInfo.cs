/*
 * Shows a text from otherInfo by ItemNameID and, when clicked, opens detail detailID on
 * showCJPanel_home. With isHeidCJ, both happen only while the "yes" child is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class showCJItemInfo : MonoBehaviour
{
    public Transform click;
    public Text text;
    public bool isHeidCJ;
    public int ItemNameID;
    public int detailID;

    void Start()
    {
        if (click.GetComponent<Button>() == null)
        {
            click.gameObject.AddComponent<Button>();
        }
        NewEventInterface.AddOnEvent(click, Click, "ButtononClick");
        if (isHeidCJ == false)
        {
            text.text = otherInfo.getInfo(ItemNameID);
        }
        else
        {
            // The "yes" child is checked only once here, so text left unset at Start is not filled
            // in later; Click repeats the check on every click.
            if (transform.Find("yes").gameObject.activeSelf == true)
            {
                text.text = otherInfo.getInfo(ItemNameID);
            }
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (isHeidCJ == false)
        {
            showCJPanel_home.instance.showDetail(detailID);
        }
        else
        {
            if (transform.Find("yes").gameObject.activeSelf == true)
            {
                showCJPanel_home.instance.showDetail(detailID);
            }
        }
    }
}
