/*
 * Code-entry puzzle with three turning dials. Answerstr holds comma-separated digits, and buttons
 * named 0 to 9 call Click1. Buttons 1 to 3 are the dials under btn/, and each press turns its dial
 * one 30-degree step before the digit is checked; other digits are only checked. A correct digit
 * advances index, while a wrong one runs init to clear index and turn all dials back. The last
 * correct digit calls onOpen and sets isOver if GetCanOp returns true. rstartBtn resets the same
 * way, with a small wobble.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class click_by_one_by_r_g1 : baseGuizi
{


    public string Answerstr;
    Transform btn1;
    Transform btn2;
    Transform btn3;
    Transform rstartBtn;
    private string nextNumb;
    private int index;

    /// <summary>
    /// Dial step counts; each dial's angle is its count times 30 degrees.
    /// </summary>
    public int star1 = 0;
    public int star2 = 0;
    public int star3 = 0;
    String[] st;
    bool isOver;
    // Start is called before the first frame update
    void Start()
    {

        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }

        btn1 = transform.Find("btn/1");
        btn2 = transform.Find("btn/2");
        btn3 = transform.Find("btn/3");
        rstartBtn = transform.Find("rstartBtn");
        NewEventInterface.AddOnEvent(rstartBtn, Click);
    }

    void Click(Transform tr)
    {

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        init();
        // Turns the restart button to 30 degrees, and when that tween is killed turns it back to
        // 0.
        tr.DOLocalRotate(new Vector3(0, 0, 30), 0.2f).OnKill(() =>
         {
             tr.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
         });

    }

    void init()
    {
        index = 0;
        star1 = 0;
        star2 = 0;
        star3 = 0;
        btn1.transform.DOLocalRotate(new Vector3(0, 0, star1 * 30), 0.2f);
        btn2.transform.DOLocalRotate(new Vector3(0, 0, star2 * 30), 0.2f);
        btn3.transform.DOLocalRotate(new Vector3(0, 0, star3 * 30), 0.2f);


    }

    private void OnEnable()
    {
        // btn1 is still null on the first enable, which runs before Start finds the dials, so init
        // is skipped then. Later enables reset the dials unless the puzzle is solved.
        if (isOver || btn1 == null)
        {
            return;
        }

        init();
    }

    public void Click1(GameObject go)
    {


        if (isOver)
        {
            return;
        }

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        if (go.name == "1")
        {

            star1++;
            // Twelve steps make 360 degrees, so the count wraps to 0 and the twelfth press turns
            // the dial back to 0.
            if (star1 * 30 >= 360 || star1 * 30 <= -360)
            {
                star1 = 0;
            }
            go.transform.DOLocalRotate(new Vector3(0, 0, star1 * 30), 0.2f);
            if (check(go.name))
            {
                return;
            }
            init();
        }

        else if (go.name == "2")
        {

            star2++;
            if (star2 * 30 >= 360 || star2 * 30 <= -360)
            {
                star2 = 0;
            }
            go.transform.DOLocalRotate(new Vector3(0, 0, star2 * 30), 0.2f);
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "3")
        {

            star3++;
            if (star3 * 30 >= 360 || star3 * 30 <= -360)
            {
                star3 = 0;
            }
            go.transform.DOLocalRotate(new Vector3(0, 0, star3 * 30), 0.2f);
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


        // Example with Answerstr "1,1,3": pressing 1 twice turns dial 1 to 60 degrees and moves
        // index to 2, and 3 finishes. The final match returns false, so Click1 also runs init and
        // turns every dial back to 0. If GetCanOp returned false, the puzzle simply resets.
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
