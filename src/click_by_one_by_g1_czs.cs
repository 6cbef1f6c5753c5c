/*
 * Code-entry puzzle where Answerstr holds comma-separated digits and buttons named 0 to 9 call
 * Click1. Each press turns item to that digit's angle. A correct digit advances index and a wrong
 * one resets it to 0. The last correct digit calls onOpen and sets isOver if GetCanOp returns
 * true. The reStart child resets progress and item's angle.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class click_by_one_by_g1_czs : baseGuizi
{
    public string Answerstr;
    private string nextNumb;
    private int index;

    String[] st;
    bool isOver;
    bool isInit;
    Transform item;
    Transform reStart;
    void Start()
    {

        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }
        item = transform.Find("item");
        reStart = transform.Find("reStart");
        NewEventInterface.AddOnEvent(reStart, restartClick);
        isInit = true;

    }
    void init()
    {
        index = 0;
    }

    void ro(int numb)
    {

        // Digit n maps to (n-1)*-45 degrees: 1 gives 0, 3 gives -90, and 0 gives 45.
        item.transform.DOLocalRotate(new Vector3(0, 0, (numb - 1) * -45), 0.1f);

    }
    private void OnEnable()
    {
        base.OnEnable();

        // The first enable runs before Start, so isInit is still false and init runs. Start then
        // sets isInit for good, so later enables keep the current index.
        if (isOver || isInit)
        {
            return;
        }

        init();
    }

    void restartClick(Transform tr)
    {
        init();
        item.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.1f);

    }
    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }

        // Button names must parse as integers, and every digit branch does the same check-or-reset
        // step.
        ro(int.Parse(go.name));

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (go.name == "1")
        {

            if (check(go.name))
            {
                return;
            }
            init();
        }

        else if (go.name == "2")
        {
            if (check(go.name))
            {
                return;
            }

            init();
        }
        else if (go.name == "3")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "4")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "5")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "6")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "7")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "8")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "9")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "0")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }


    }

    bool check(string numb)
    {
        // Example with Answerstr "3,1,4": pressing 3 then 1 moves index to 2, and 4 finishes.
        // Pressing 3 then 2 resets to 0, and the wrong 2 is not re-tested as a first digit. The
        // final match returns false, so Click1 also calls init, resetting index after isOver is
        // set.
        if (int.Parse(st[index]) == int.Parse(numb))
        {

            if (index == st.Length - 1)
            {
                print(11);

                if (GetCanOp())
                {
                    onOpen();
                    isOver = true;

                }
                return false;
            }
            index++;
            return true;
        }
        else
        {
            return false;
        }
    }
}
