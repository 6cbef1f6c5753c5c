/*
 * Runs a wire-matching puzzle. The player picks a terminal under btn, then a terminal under btn2.
 * That switches on the wire image link/<first>/<second> and the used mark linkBool/<second>. The
 * current pick lives in cur_seleTr and is shown by the sele child of the same name; changeSele is
 * the only place that moves or clears it. Each new wire runs isOver, which opens the cabinet once
 * every source holds exactly its one right wire, while reStart wipes everything through init.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g1_jiedianxian : baseGuizi
{
    private Transform seleRoot;
    private Transform seleTr1;
    private Transform seleTr2;
    private Transform seleTr3;
    private Transform seleTr4;

    private Transform linkRoot;
    private Transform btnRoot;
    private Transform btn2Root;

    private Transform linkBool;

    private Transform btnTr1;
    private Transform btnTr2;
    private Transform btnTr3;
    private Transform btnTr4;

    private Transform cur_seleTr;

    private Transform reStart;
    /// <summary>
    /// Set once the cabinet opens; from then on Click1 returns before doing anything.
    /// </summary>
    private bool Over;
    void Start()
    {
        linkBool = transform.Find("linkBool");

        seleRoot = transform.Find("sele");
        btnRoot = transform.Find("btn");
        btn2Root = transform.Find("btn2");

        seleTr1 = transform.Find("btn/1");
        seleTr2 = transform.Find("btn/2");
        seleTr3 = transform.Find("btn/3");
        seleTr4 = transform.Find("btn/4");

        linkRoot = transform.Find("link");

        btnTr1 = transform.Find("btn2/1");
        btnTr2 = transform.Find("btn2/2");
        btnTr3 = transform.Find("btn2/3");
        btnTr4 = transform.Find("btn2/4");

        reStart = transform.Find("reStart");

        NewEventInterface.AddOnEvent(reStart, Click);
    }
    /// <summary>
    /// Clears the pick first, then hides every wire under every source and every used mark, so the
    /// board has no connections left.
    /// </summary>
    void init()
    {
        changeSele(null);

        for (int i = 0; i < linkRoot.childCount; i++)
        {
            for (int j = 0; j < linkRoot.GetChild(i).childCount; j++)
            {
                linkRoot.GetChild(i).GetChild(j).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < linkBool.childCount; i++)
        {
            linkBool.GetChild(i).gameObject.SetActive(false);
        }
    }
    void Click(Transform tr)
    {
        init();
    }
    /// <summary>
    /// Which side was clicked is told only by the object's parent, so any other object gets the
    /// click sound and nothing else.
    /// </summary>
    void Click1(GameObject go)
    {
        if(Over)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        Transform tr = go.transform;
        //选中
        if(tr.parent == btnRoot)
        {
            seleop(tr);
        }
        else if(tr.parent == btn2Root)
        {
            choseop(tr);
        }
    }

    /// <summary>
    /// With nothing picked, the terminal becomes the pick. With a pick held, the highlight moves to
    /// the new terminal; clicking the same one hides and reshows it, so it stays picked.
    /// </summary>
    void seleop(Transform tr)
    {
        if(cur_seleTr != null)
        { 
            changeSele(tr);
        }
        else
        {
            cur_seleTr = tr;
            seleRoot.Find(cur_seleTr.name).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Null drops the pick, and a terminal moves the highlight to it; either way sele needs a child
    /// named like each btn terminal.
    /// </summary>
    void changeSele(Transform tr)
    {
        if(cur_seleTr==null)
        {
            return;
        }
        if(tr == null)
        {
            seleRoot.Find(cur_seleTr.name).gameObject.SetActive(false);
            cur_seleTr = null;
            return;
        }
        seleRoot.Find(cur_seleTr.name).gameObject.SetActive(false);
        seleRoot.Find(tr.name).gameObject.SetActive(true);
        cur_seleTr = tr;
    }

    /// <summary>
    /// A target whose used mark is on takes no second wire, and the click only drops the pick. One
    /// source can still get wires to several targets, but isOver then refuses that source.
    /// </summary>
    void choseop(Transform tr)
    {
        if (cur_seleTr == null)
        {
            return;
        }

        if (linkBool.Find(tr.name).gameObject.activeSelf)
        {
            changeSele(null);
            return;
        }

        linkRoot.Find(cur_seleTr.name).Find(tr.name).gameObject.SetActive(true);
        linkBool.Find(tr.name).gameObject.SetActive(true);

        changeSele(null);

        isOver();
    }
    /// <summary>
    /// Sources are read by sibling order, not by name, so link's children must be ordered as
    /// sources 1 to 4 for the required pairs to line up.
    /// </summary>
    private void isOver()
    {
        Transform namerRoot = linkRoot.GetChild(0);

        bool name1 = false;
        bool name2 = false;
        bool name3 = false;
        bool name4 = false;

        // Example: if child 0 shows only wire "2", name1 is set; if wire "3" is also on, the
        // method returns at once and the cabinet stays shut.
        for (int i = 0; i < namerRoot.childCount; i++)
        {
            Transform tr = namerRoot.GetChild(i);
            if(tr.name != "2" && tr.gameObject.activeSelf)
            {
                return;
            }
            if(tr.name == "2" && tr.gameObject.activeSelf)
            {
                name1 = true;
            }
        }
        namerRoot = linkRoot.GetChild(1);
        for (int i = 0; i < namerRoot.childCount; i++)
        {
            Transform tr = namerRoot.GetChild(i);
            if (tr.name != "3" && tr.gameObject.activeSelf)
            {
                return;
            }
            if (tr.name == "3" && tr.gameObject.activeSelf)
            {
                name2 = true;
            }
        }

        namerRoot = linkRoot.GetChild(2);
        for (int i = 0; i < namerRoot.childCount; i++)
        {
            Transform tr = namerRoot.GetChild(i);
            if (tr.name != "1" && tr.gameObject.activeSelf)
            {
                return;
            }
            if (tr.name == "1" && tr.gameObject.activeSelf)
            {
                name3 = true;
            }
        }

        namerRoot = linkRoot.GetChild(3);
        for (int i = 0; i < namerRoot.childCount; i++)
        {
            Transform tr = namerRoot.GetChild(i);
            if (tr.name != "4" && tr.gameObject.activeSelf)
            {
                return;
            }
            if (tr.name == "4" && tr.gameObject.activeSelf)
            {
                name4 = true;
            }
        }
        // A source with no wire leaves its flag false, so all four right wires must be on before
        // onOpen runs.
        if (name1 && name2 && name3 && name4 && GetCanOp())
        {
            onOpen();
            Over = true;
        }
    }
}
