/*
 * Builds a digit lock from up to six InputField children named "1" to "6". Start looks up
 * whichever of them exist and wires each one to EditEnd, so finishing an edit in any box re-runs
 * check. check compares the first btnCount boxes with a1 to a6 as exact strings. When all of them
 * match, success asks GetCanOp for permission, opens through onOpen and then disables every box,
 * so the solved code can no longer be changed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
//这个脚本用来制作数字密码锁



public class inputPasword : baseGuizi {

    /// <summary>
    /// Child transforms named "1" to "6". Any that are missing stay null and are skipped in Start
    /// and over.
    /// </summary>
    Transform input1;
    Transform input2;
    Transform input3;
    Transform input4;
    Transform input5;
    Transform input6;
    /// <summary>
    /// InputField components of the children above, read by check. Each is set only when its child
    /// exists.
    /// </summary>
    InputField text1;
    InputField text2;
    InputField text3;
    InputField text4;
    InputField text5;
    InputField text6;
    /// <summary>
    /// How many boxes, counted from the left, take part in the check. A value outside 1 to 6 means
    /// check never succeeds. It must not exceed the number of boxes that exist, because check reads
    /// textN for each box it counts.
    /// </summary>
    public int btnCount;//有几个数字输入
    /// <summary>
    /// Expected text for each box. The comparison uses ==, so case, spaces and leading zeros all
    /// count.
    /// </summary>
    public string a1;   // 填写从左到右每个数的内容
    public string a2;
    public string a3;
    public string a4;
    public string a5;
    public string a6;
    bool isOver = false;
    void Start()
    {
        input1 = transform.Find("1");
        input2 = transform.Find("2");
        input3 = transform.Find("3");
        input4 = transform.Find("4");
        input5 = transform.Find("5");
        input6 = transform.Find("6");
        if (input1)
        {
            text1 = transform.Find("1").GetComponent<InputField>();
            // Every box uses the same EditEnd handler under the "onEditEnd" event name.
            NewEventInterface.AddOnEvent(input1, EditEnd, "onEditEnd");
        }
        if (input2)
        {
            text2 = transform.Find("2").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input2, EditEnd, "onEditEnd");
        }
        if (input3)
        {
            text3 = transform.Find("3").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input3, EditEnd, "onEditEnd");
        }
        if (input4)
        {
            text4 = transform.Find("4").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input4, EditEnd, "onEditEnd");
        }
        if (input5)
        {
            text5 = transform.Find("5").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input5, EditEnd, "onEditEnd");
        }
        if (input6)
        {
            text6 = transform.Find("6").GetComponent<InputField>();
            NewEventInterface.AddOnEvent(input6, EditEnd, "onEditEnd");
        }
    }
    public void EditEnd(Transform tr)
    {
        check();
    }
    /// <summary>
    /// Example: with btnCount 3, a1 "4", a2 "0" and a3 "7", boxes reading "4", "0", "7" pass and
    /// boxes four to six are ignored. Boxes reading "4", "0", "07" fail.
    /// </summary>
    void check()
    {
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
    }

    void success()
    {
        // If GetCanOp refuses, nothing changes and the boxes stay editable, so a later edit runs
        // the check again.
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
            over();
        }
    }

    //禁用文本框输入
    void over()
    {
        if (input1)
        {
            input1.GetComponent<InputField>().enabled = false;
        }
        if (input2)
        {
            input2.GetComponent<InputField>().enabled = false;
        }
        if (input3)
        {
            input3.GetComponent<InputField>().enabled = false;
        }
        if (input4)
        {
            input4.GetComponent<InputField>().enabled = false;
        }
        if (input5)
        {
            input5.GetComponent<InputField>().enabled = false;
        }
        if (input6)
        {
            input6.GetComponent<InputField>().enabled = false;
        }
    }

    void Update()
    {
   
    }
}
