/*
 * Light puzzle: five buttons each switch fixed numbered children of root on or off, and reStartBtn
 * switches every light off. Once all of root's children are active, onOpen runs if GetCanOp
 * allows.
 */
using UnityEngine;

public class g1_ : baseGuizi
{
    Transform btn1;
    Transform btn2;
    Transform btn3;
    Transform btn4;
    Transform btn5;
    Transform root;
    Transform reStartBtn;
    // Start is called before the first frame update
    void Start()
    {
        // Children are found by name, so the prefab must keep these names.
        btn1 = transform.Find("btn1");
        btn2 = transform.Find("btn2");
        btn3 = transform.Find("btn3");
        btn4 = transform.Find("btn4");
        btn5 = transform.Find("btn5");
        root = transform.Find("root");
        reStartBtn = transform.Find("reStartBtn");
        NewEventInterface.AddOnEvent(btn1, Click);
        NewEventInterface.AddOnEvent(btn2, Click);
        NewEventInterface.AddOnEvent(btn3, Click);
        NewEventInterface.AddOnEvent(btn4, Click);
        NewEventInterface.AddOnEvent(btn5, Click);
        NewEventInterface.AddOnEvent(reStartBtn, reStartBtnClick);
    }

    void reStartBtnClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for (int i = 0; i < root.childCount; i++)
        {
            root.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Buttons only set lights and never toggle them: btn1 lights 1; btn2 lights 2 and 3 and
        // clears 1; btn3 lights 5 and 3 and clears 4; btn4 lights 4 and clears 2; btn5 lights 2
        // and 5 and clears 3. From all off, pressing btn5, btn4, btn2, btn1 gives {2,5}, {4,5},
        // {2,3,4,5}, then all five.
        if (tr == btn1)
        {
            openRoot(1);
        }
        else if (tr == btn2)
        {
            openRoot(2);
            openRoot(3);
            closeRoot(1);
        }
        else if (tr == btn3)
        {
            openRoot(5);
            openRoot(3);
            closeRoot(4);
        }
        else if (tr == btn4)
        {
            openRoot(4);
            closeRoot(2);
        }
        else if (tr == btn5)
        {
            openRoot(2);
            openRoot(5);
            closeRoot(3);
        }
        check();
    }

    void oproot(int numb)
    {
        if (root.Find("" + numb).gameObject.activeSelf)
        {
            closeRoot(numb);
        }
        else
        {
            openRoot(numb);
        }
    }

    void openRoot(int numb)
    {
        // root's children are named "1" to "5"; a number with no such child throws
        // NullReferenceException.
        root.Find("" + numb).gameObject.SetActive(true);
    }

    void closeRoot(int numb)
    {
        root.Find("" + numb).gameObject.SetActive(false);
    }

    void check()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            if (!root.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        if (GetCanOp())
        {
            onOpen();
        }
    }
}
