/*
 * Runs a toggle puzzle on the children of dianLiangRoot: Click1 receives a clicked object and
 * flips the lit child with the same name. After each click, the set of active children is compared
 * with the comma-separated names in Answerstr and, as an alternative, in Answerstr1. An exact
 * match on either calls onOpen when GetCanOp allows it and sets isPass to stop further clicks.
 */
using UnityEngine;

public class change_color_g5 : baseGuizi
{
    Transform LightRoot;
    Transform extinctRoot;
    Transform btn1;
    Transform btn2;
    Transform btn3;
    Transform btn4;
    Transform btn5;
    Transform btn6;
    Transform btn7;
    Transform btn8;
    Transform btn9;

    public string Answerstr;
    public string Answerstr1;
    string[] st;
    string[] st1;
    bool isPass;
    void Start()
    {
        LightRoot = transform.Find("dianLiangRoot");
        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
        }
        if (Answerstr1 != string.Empty)
        {
            st1 = Answerstr1.Split(',');
        }
    }
    public void Click1(GameObject tr)
    {
        if (isPass)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeState(tr.name);
        check();
    }
    void changeState(string str)
    {
        Transform tr = LightRoot.Find(str);
        tr.gameObject.SetActive(!tr.gameObject.activeSelf);
    }
    /// <summary>
    /// Needs an exact match: any lit child missing from the list fails, and so does any listed
    /// child left unlit. With Answerstr "1,3", lit {1,3} passes, {1,3,5} fails the first loop and
    /// {1} fails the second.
    /// </summary>
    private bool isOK()
    {
        for (int i = 0; i < LightRoot.childCount; i++)
        {
            if (LightRoot.GetChild(i).gameObject.activeSelf && (System.Array.IndexOf(st, LightRoot.GetChild(i).name) == -1))
            {
                return false;
            }
        }

        for (int i = 0; i < st.Length; i++)
        {
            if (LightRoot.Find(st[i]).gameObject.activeSelf == false)
            {
                return false;
            }
        }

        return true;
    }
    private bool isOK1()
    {
        // An empty Answerstr1 disables the alternative answer.
        if (Answerstr1 == string.Empty)
        {
            return false;
        }
        for (int i = 0; i < LightRoot.childCount; i++)
        {
            if (LightRoot.GetChild(i).gameObject.activeSelf && (System.Array.IndexOf(st1, LightRoot.GetChild(i).name) == -1))
            {
                return false;
            }
        }

        for (int i = 0; i < st1.Length; i++)
        {
            if (LightRoot.Find(st1[i]).gameObject.activeSelf == false)
            {
                return false;
            }
        }

        return true;
    }
    private void check()
    {
        if (isOK() || isOK1())
        {
            if (GetCanOp())
            {
                print("11111");
                onOpen();
                isPass = true;
            }
            
        }
        
    }
}
