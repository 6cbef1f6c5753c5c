/*
 * Runs a swap puzzle over buttons named "1" to "16" under the btn child. numb holds the value of
 * each button at index name minus 1, and each button displays its child named by that value.
 * Clicking a button selects and highlights it, clicking it again deselects it, and clicking
 * another swaps the two values, redraws both and checks numb against ansArray. A full match calls
 * onOpen when GetCanOp allows it. Highlighting uses either the same-named child of seleRoot or
 * outline components on the button's children, chosen by hasSeleTransform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// 柜子调换op
public class changePosOP : baseGuizi
{
    public List<int> numb = new List<int>();
    public ArrayList ansArray = new ArrayList();
    Transform click_btn;
    Transform SeleTransform;
    Transform btnRoot;
    bool isOver;

    Transform btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10;
    Transform btn11, btn12, btn13, btn14, btn15, btn16;
    public GameObject seleOBJ;
    public string ansStr;
    public bool hasSeleTransform = false;

    // Use this for initialization
    void Start()
    {
        btnRoot = transform.Find("btn");
        // ansStr is read as comma-separated integers, one per numb entry. Missing entries become
        // 0, so with three numb items and ansStr "2,1", ansArray is [2,1,0]; extra entries are
        // ignored.
        string[] ansParts = ansStr.Split(',');
        for (int i = 0; i < numb.Count; i++)
        {
            if (i < ansParts.Length)
            {
                ansArray.Add(int.Parse(ansParts[i]));
            }
            else
            {
                ansArray.Add(0);
            }
        }
        if (hasSeleTransform==true)
        {
            SeleTransform = transform.Find("seleRoot");
        }        
        btn1 = btnRoot.Find("1");
        btn2 = btnRoot.Find("2");
        btn3 = btnRoot.Find("3");
        btn4 = btnRoot.Find("4");
        btn5 = btnRoot.Find("5");
        btn6 = btnRoot.Find("6");
        btn7 = btnRoot.Find("7");
        btn8 = btnRoot.Find("8");
        btn9 = btnRoot.Find("9");
        btn10 = btnRoot.Find("10");
        btn11 = btnRoot.Find("11");
        btn12 = btnRoot.Find("12");
        btn13 = btnRoot.Find("13");
        btn14 = btnRoot.Find("14");
        btn15 = btnRoot.Find("15");
        btn16 = btnRoot.Find("16");
        // Buttons absent from the hierarchy are skipped, so fewer than sixteen slots are allowed.
        if (btn1)
        {
            NewEventInterface.AddOnEvent(btn1, Click);
        }
        if (btn2)
        {
            NewEventInterface.AddOnEvent(btn2, Click);
        }
        if (btn3)
        {
            NewEventInterface.AddOnEvent(btn3, Click);
        }
        if (btn4)
        {
            NewEventInterface.AddOnEvent(btn4, Click);
        }
        if (btn5)
        {
            NewEventInterface.AddOnEvent(btn5, Click);
        }
        if (btn6)
        {
            NewEventInterface.AddOnEvent(btn6, Click);
        }
        if (btn7)
        {
            NewEventInterface.AddOnEvent(btn7, Click);
        }
        if (btn8)
        {
            NewEventInterface.AddOnEvent(btn8, Click);
        }
        if (btn9)
        {
            NewEventInterface.AddOnEvent(btn9, Click);
        }
        if (btn10)
        {
            NewEventInterface.AddOnEvent(btn10, Click);
        }
        if (btn11)
        {
            NewEventInterface.AddOnEvent(btn11, Click);
        }
        if (btn12)
        {
            NewEventInterface.AddOnEvent(btn12, Click);
        }
        if (btn13)
        {
            NewEventInterface.AddOnEvent(btn13, Click);
        }
        if (btn14)
        {
            NewEventInterface.AddOnEvent(btn14, Click);
        }
        if (btn15)
        {
            NewEventInterface.AddOnEvent(btn15, Click);
        }
        if (btn16)
        {
            NewEventInterface.AddOnEvent(btn16, Click);
        }


        // Only the first numb.Count children are drawn, each from the slot its own name selects.
        // Their order does not matter, but there must be at least numb.Count of them.
        for (int i = 0; i < numb.Count; i++)
        {
            initBtnNumb(btnRoot.GetChild(i).gameObject);
        }
    }
    private void OpenBox()
    {
        transform.parent.parent.SendMessage("open");
    }

    public void Click(Transform tr)
    {
        GameObject selectOBJ = tr.gameObject;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (seleOBJ == selectOBJ)
        {
            seleOBJ = null;
            hideOutLine(selectOBJ);
            return;
        }
        if (seleOBJ == null)
        {
            seleOBJ = selectOBJ;
            showOutLin(selectOBJ);
            return;
        }
        // Worked swap: with numb [1,2], selecting "1" then clicking "2" reads 1 and 2, then stores
        // 2 in slot 0 and 1 in slot 1, giving [2,1].
        int seleNumb = GetNumb(int.Parse(seleOBJ.name));
        int clickNumb = GetNumb(int.Parse(selectOBJ.name));
        SetNumb(seleOBJ, clickNumb);
        SetNumb(selectOBJ, seleNumb);
        // Redrawing both buttons also clears the selection highlight, since init hides seleRoot's
        // children or disables the outlines.
        initBtnNumb(selectOBJ);
        initBtnNumb(seleOBJ);

        seleOBJ = null;
        check();
    }
    /// <summary>
    /// Button names map to list indices by subtracting 1; a name outside 1 to numb.Count throws.
    /// </summary>
    void SetNumb(GameObject go, int nmb)
    {
        numb[int.Parse(go.name) - 1] = nmb;

    }
    int GetNumb(int n)
    {
        return numb[n - 1];
    }
    private void check()
    {
        for (int i = 0; i < numb.Count; i++)
        {
            if (numb[i] != (int)ansArray[i])
            {
                return;
            }
        }
        if (GetCanOp())
        {
            onOpen();
        }
    }

    /// <summary>
    /// In outline mode, hiding also clears the Image material, which showing does not set here.
    /// </summary>
    void hideOutLine(GameObject go)
    {
        if (hasSeleTransform==true)
        {
            SeleTransform.Find(go.name).gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
                go.transform.GetChild(i).GetComponent<Image>().material = null;
            }
        }


    }
    void showOutLin(GameObject go)
    {
        if (hasSeleTransform==true)
        {
            SeleTransform.Find(go.name).gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = true;
            }
        }
       
    }


    /// <summary>
    /// A null object is ignored; otherwise every child is hidden before the child named by the slot
    /// value is shown.
    /// </summary>
    void initBtnNumb(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        init(go);
        go.transform.Find(numb[int.Parse(go.name) - 1] + string.Empty).gameObject.SetActive(true);
    }
    void init(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (hasSeleTransform==true)
        {
            for (int i = 0; i < SeleTransform.childCount; i++)
            {
                SeleTransform.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {

                go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
                go.transform.GetChild(i).GetComponent<Image>().material = null;
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
