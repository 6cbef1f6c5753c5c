/*
 * Each enable hooks the "click" child, adding a Button first when isBtnClick is set, and opens the
 * talk at once when startTalk is set. A click shows talk talkID under root, or under
 * "Canvas_talk/Root" when root is empty. The talk's callback, openGuizi, calls onOpen when
 * GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;

public class talkAction : baseGuizi
{

    Transform clickBtn;

    public string talkID;
    public bool startTalk;

    public string root;

    public bool isBtnClick;

    void OnEnable()
    {
        base.OnEnable();
        clickBtn = transform.Find("click");
        if (isBtnClick)
        {
            if (clickBtn.GetComponent<Button>() == null)
            {
                clickBtn.gameObject.AddComponent<Button>();
            }
            // The "ButtononClick" form is used only when a Button is present, which the lines
            // above ensure.
            NewEventInterface.AddOnEvent(clickBtn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(clickBtn, Click);
        }
        if (startTalk)
        {
            // Passing clickBtn satisfies the check at the top of Click.
            Click(clickBtn);
        }
    }

    private void Click(Transform tr)
    {
        if (tr == clickBtn)
        {
            if (root != string.Empty)
            {
                GameManager.GetInstance().showTalk(talkID, openGuizi, root, false);
            }
            else
            {
                GameManager.GetInstance().showTalk(talkID, openGuizi, "Canvas_talk/Root", false);
            }
        }
    }

    private void openGuizi()
    {
        if (GetCanOp())
        {
            print(saveOpenInfoKey + "--start");
            onOpen();
            print(saveOpenInfoKey + "--end");
        }
    }

    void Update()
    {

    }
}
