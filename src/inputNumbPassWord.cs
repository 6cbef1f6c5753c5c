/*
 * Implements a digit lock of up to eight wheels, which are children named "1" to "8", each with a
 * "Text" child that shows 0 to 9. Start looks up whichever wheels exist and registers Click on
 * them. Each click moves that wheel's digit up by one and wraps 9 to 0, then check compares the
 * first btnCount texts with a1 to aN. A full match calls success, which opens through onOpen when
 * GetCanOp allows and then blocks further clicks. Each activation after Start resets every present
 * wheel to "0".
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 输入8个数字每个数字0到9
/// </summary>
public class inputNumbPassWord : baseGuizi
{
    /// <summary>
    /// Number of wheels checked, from 1 to 8, and wheels 1 to btnCount must exist. Any other value
    /// makes check match nothing.
    /// </summary>
    public int btnCount;    //一共需要几个按钮来按           
    Transform btn1;     //按钮们
    Transform btn2;
    Transform btn3;
    Transform btn4;
    Transform btn5;
    Transform btn6;
    Transform btn7;
    Transform btn8;

    Transform Mask;

    Text text1;      //按钮们的数字文本
    Text text2;
    Text text3;
    Text text4;
    Text text5;
    Text text6;
    Text text7;
    Text text8;
    /// <summary>
    /// The expected digit per wheel, compared as a string. It must be written as the wheel shows
    /// it, "7" and not "07", and wheels beyond btnCount are not compared.
    /// </summary>
    public string a1;     //正确的按钮们数字
    public string a2;
    public string a3;
    public string a4;
    public string a5;
    public string a6;
    public string a7;
    public string a8;

    bool isOver;
    bool isInit;
    /// <summary>
    /// Runs baseGuizi's OnEnable first, then resets the digits.
    /// </summary>
    void OnEnable()
    {
        base.OnEnable();
        // Skipped on the first activation, which comes before Start has found the texts. Later
        // activations show "0" on every present wheel.
        if (isInit)
        {
            if (btn1)
            {
                text1.text = "0";
            }
            if (btn2)
            {
                text2.text = "0";
            }
            if (btn3)
            {
                text3.text = "0";
            }
            if (btn4)
            {
                text4.text = "0";
            }
            if (btn5)
            {
                text5.text = "0";
            }
            if (btn6)
            {
                text6.text = "0";
            }
            if (btn7)
            {
                text7.text = "0";
            }
            if (btn8)
            {
                text8.text = "0";
            }
        }
    }



    void Start()
    {
        // A missing wheel child gives null here, so the matching block below leaves that wheel's
        // text and handler unset.
        btn1 = transform.Find("1");
        btn2 = transform.Find("2");
        btn3 = transform.Find("3");
        btn4 = transform.Find("4");
        btn5 = transform.Find("5");
        btn6 = transform.Find("6");
        btn7 = transform.Find("7");
        btn8 = transform.Find("8");
        Mask = transform;

        if (btn1)
        {
            // Each wheel's digit lives in its "Text" child, found by path under this object.
            text1 = transform.Find("1/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn1, Click);
        }
        if (btn2)
        {
            text2 = transform.Find("2/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn2, Click);
        }
        if (btn3)
        {
            text3 = transform.Find("3/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn3, Click);
        }
        if (btn4)
        {
            text4 = transform.Find("4/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn4, Click);
        }
        if (btn5)
        {
            text5 = transform.Find("5/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn5, Click);
        }
        if (btn6)
        {
            text6 = transform.Find("6/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn6, Click);
        }
        if (btn7)
        {
            text7 = transform.Find("7/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn7, Click);
        }
        if (btn8)
        {
            text8 = transform.Find("8/Text").GetComponent<Text>();
            NewEventInterface.AddOnEvent(btn8, Click);
        }
        isInit = true;
    }
    public void Click(Transform tr)
    {
        // Once solved, clicks do nothing at all, not even the button sound.
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == btn1)
        {
            // Digits cycle 0 to 9 and back to 0: the text is parsed, 9 becomes 0 and any other
            // digit gains 1, so "4" becomes "5" and "9" becomes "0". The text must hold a plain
            // integer for int.Parse.
            if (int.Parse(text1.text) == 9)
            {
                text1.text = 0 + string.Empty;
            }
            else
            {
                text1.text = int.Parse(text1.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn2)
        {
            if (int.Parse(text2.text) == 9)
            {
                text2.text = 0 + string.Empty;
            }
            else
            {
                text2.text = int.Parse(text2.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn3)
        {
            if (int.Parse(text3.text) == 9)
            {
                text3.text = 0 + string.Empty;
            }
            else
            {
                text3.text = int.Parse(text3.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn4)
        {
            if (int.Parse(text4.text) == 9)
            {
                text4.text = 0 + string.Empty;
            }
            else
            {
                text4.text = int.Parse(text4.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn5)
        {
            if (int.Parse(text5.text) == 9)
            {
                text5.text = 0 + string.Empty;
            }
            else
            {
                text5.text = int.Parse(text5.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn6)
        {
            if (int.Parse(text6.text) == 9)
            {
                text6.text = 0 + string.Empty;
            }
            else
            {
                text6.text = int.Parse(text6.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn7)
        {
            if (int.Parse(text7.text) == 9)
            {
                text7.text = 0 + string.Empty;
            }
            else
            {
                text7.text = int.Parse(text7.text) + 1 + string.Empty;
            }
        }
        else if (tr == btn8)
        {
            if (int.Parse(text8.text) == 9)
            {
                text8.text = 0 + string.Empty;
            }
            else
            {
                text8.text = int.Parse(text8.text) + 1 + string.Empty;
            }
        }
        // Every click checks the whole code again, so the lock opens on the click that sets the
        // last correct digit.
        check();
    }

    void check()
    {
        // Only the first btnCount wheels count: with btnCount 3 and a1 "1", a2 "2", a3 "3", the
        // lock opens when the wheels read 1, 2, 3, whatever wheels 4 to 8 show.
        if (btnCount == 1)
        {
            if (text1.text == a1)
            {
                success();
            }
        }
        else if (btnCount == 2)
        {
            if (text1.text == a1 && text2.text == a2)
            {
                success();
            }
        }
        else if (btnCount == 3)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3)
            {
                success();
            }
        }
        else if (btnCount == 4)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4)
            {
                success();
            }
        }
        else if (btnCount == 5)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5)
            {
                success();
            }
        }
        else if (btnCount == 6)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6)
            {
                success();
            }
        }
        else if (btnCount == 7)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6 && text7.text == a7)
            {
                success();
            }
        }
        else if (btnCount == 8)
        {
            if (text1.text == a1 && text2.text == a2 && text3.text == a3 && text4.text == a4 && text5.text == a5 && text6.text == a6 && text7.text == a7 && text8.text == a8)
            {
                success();
            }
        }



    }

    void success()
    {
        // When GetCanOp refuses, isOver stays false, so clicks still work and the next matching
        // state tries again.
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }
        else
        {
            print(1212);
        }
    }









}
