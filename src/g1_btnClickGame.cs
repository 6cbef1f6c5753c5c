/*
 * Three-counter puzzle: each counter's value is shown as that many leading active children of
 * root1, root2 or root3. Buttons add or subtract fixed amounts, and the restart button restores 2,
 * 5, 4. Reaching 4, 2, 4 calls onOpen if GetCanOp allows.
 */
using UnityEngine;

public class g1_btnClickGame : baseGuizi
{
    Transform btn1;
    Transform btn2;
    Transform btn3;
    Transform root1;
    Transform root2;
    Transform root3;
    Transform reStartBtn;
    int start1;
    int start2;
    int start3;
    /// <summary>
    /// Set once Start has found the children, so OnEnable skips init until those fields exist.
    /// </summary>
    bool isInit;
    // Start is called before the first frame update
    void Start()
    {
        btn1 = transform.Find("btn1");
        btn2 = transform.Find("btn2");
        btn3 = transform.Find("btn3");
        root1 = transform.Find("root1");
        root2 = transform.Find("root2");
        root3 = transform.Find("root3");
        reStartBtn = transform.Find("reStart");
        NewEventInterface.AddOnEvent(btn1, Click);
        NewEventInterface.AddOnEvent(btn2, Click);
        NewEventInterface.AddOnEvent(btn3, Click);
        NewEventInterface.AddOnEvent(reStartBtn, Click);
        init();
        isInit = true;

    }

    /// <summary>
    /// Hides baseGuizi's OnEnable and calls it first. Unity runs OnEnable before Start on the first
    /// activation, while the fields are still null, so init waits until then; later activations
    /// reset the counters.
    /// </summary>
    new void OnEnable()
    {
        base.OnEnable();
        if (!isInit)
        {
            return;
        }
        init();
    }




    void init()
    {
        start1 = 2;
        start2 = 5;
        start3 = 4;
        changeValue();
    }




    /// <summary>
    /// Clears all three bars, then lights the first startN children. Each root needs at least 6
    /// children, the highest value, or GetChild throws.
    /// </summary>
    void changeValue()
    {
        for (int i = 0; i < root1.childCount; i++)
        {
            root1.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < root2.childCount; i++)
        {
            root2.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < root3.childCount; i++)
        {
            root3.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < start1; i++)
        {
            root1.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < start2; i++)
        {
            root2.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < start3; i++)
        {
            root3.GetChild(i).gameObject.SetActive(true);
        }
    }
    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            // Steps apply one at a time and clamp to 0..6, so any overflow is lost: 5 plus three
            // becomes 6, not 8. Two btn1, two btn2 and one btn3 reach the target in the order
            // btn1, btn2, btn1, btn2, btn3, which stays in range: (5,3,4), (3,3,3), (6,1,3),
            // (4,1,2), (4,2,4).
            addNumb(1);
            addNumb(1);
            addNumb(1);
            deleNumb(2);
            deleNumb(2);
        }
        else if (tr == btn2)
        {
            deleNumb(3);
            deleNumb(1);
            deleNumb(1);
        }
        else if (tr == btn3)
        {
            addNumb(3);
            addNumb(3);
            addNumb(2);

        }
        else if (tr == reStartBtn)
        {
            start1 = 2;
            start2 = 5;
            start3 = 4;
        }

        changeValue();
        if (start1 == 4 && start2 == 2 && start3 == 4)
        {
            if (GetCanOp())
            {
                onOpen();
            }
        }
    }

    void addNumb(int numbIndex)
    {
        switch (numbIndex)
        {
            case 1:
                if (start1 < 6)
                {
                    start1++;
                }
                break;
            case 2:
                if (start2 < 6)
                {
                    start2++;
                }
                break;
            case 3:
                if (start3 < 6)
                {
                    start3++;
                }
                break;
        }
    }
    void deleNumb(int numbIndex)
    {
        switch (numbIndex)
        {
            case 1:
                if (start1 > 0)
                {
                    start1--;
                }
                break;
            case 2:
                if (start2 > 0)
                {
                    start2--;
                }
                break;
            case 3:
                if (start3 > 0)
                {
                    start3--;
                }
                break;
        }
    }

}
