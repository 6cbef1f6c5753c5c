/*
 * Balance-scale puzzle: one chosen inventory item is stacked on the left pan, and each FmClick
 * with that item adds a piece (p1g). The four weight buttons add to the right pan (p2g). Every
 * change goes through PGUpdate, which tilts the beam by p1g - p2g degrees and runs Check; a
 * matching target for the chosen item gives its reward, consumes the item and resets through Init.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class TianPing : baseGuizi
{
    /// <summary>
    /// p1g is the left piece count, shown by one active entry of fmgtras (index p1g - 1, held at 9
    /// above 10), and p2g is the summed right weight.
    /// </summary>
    public int p1g,p2g;
    public Transform[] fmgtras;
    public string selFmName;
    public Transform pg;

    public Transform[] fmaBtns;
    public Transform[] fmaBackBtns;

    public Transform item1,item2,item3,item4;

    void OnEnable()
    {
        Init();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Init()
    {
        selFmName = string.Empty;
        // Hides whichever stack image the old count showed before zeroing it; a count of 0 shows
        // none.
        if (p1g > 0&&p1g<=10)
        {
            fmgtras[p1g - 1].gameObject.SetActive(false);
        }
        else if (p1g >10)
        {
            fmgtras[9].gameObject.SetActive(false);
        }
        p1g = 0;
        p2g = 0;
        for (int i = 0; i < fmaBtns.Length; i++)
        {
            fmaBtns[i].gameObject.SetActive(true);
            fmaBackBtns[i].gameObject.SetActive(false);

        }
        PGUpdate();
    }

    public void FmClick()
    {
        var sel = gameSceneManager.instance.GetSelectOBJ();
        if(sel==null) return;
        if (selFmName==string.Empty)
        {
            // Only these four items start a stack, and any other selection is ignored until the
            // stack resets.
            if (sel.name == "s1_fmh"|| sel.name == "s1_fmhei"|| sel.name == "s1_fmhuang"|| sel.name == "s1_fmq")
            {
                var color = new Color();

                if (sel.name == "s1_fmh")
                {
                    color = new Color(0.7f,0.25f,0.25f);
                }
                else if (sel.name == "s1_fmq")
                {
                    color = new Color(0.42f, 0.6f, 0.7f);

                }
                else if (sel.name == "s1_fmhei")
                {
                    color = new Color(0.1f, 0.1f, 0.1f);
                }
                else if (sel.name == "s1_fmhuang")
                {
                    color = new Color(0.66f, 0.5f, 0.2f);
                }

                for (int i = 0; i < fmgtras.Length; i++)
                {
                    fmgtras[i].GetComponent<Image>().color = color;
                }
                print(sel.name);
                selFmName = sel.name;
                p1g = 1;
                print(selFmName);
                fmgtras[p1g - 1].gameObject.SetActive(true);
                PGUpdate();
            }
        }
        else
        {
            if (selFmName == sel.name)
            {
                // A different item after the first is ignored. For example, going from 3 to 4
                // hides fmgtras[2] and shows fmgtras[3]; past 10 the last image stays shown.
                p1g++;

                if (p1g<=10)
                {
                    fmgtras[p1g - 2].gameObject.SetActive(false);
                    fmgtras[p1g - 1].gameObject.SetActive(true);
                }
                else
                {
                    fmgtras[8].gameObject.SetActive(false);
                    fmgtras[9].gameObject.SetActive(true);
                }
                PGUpdate();
            }
        }
    }

    public void FaMaClick(int g)
    {
        // Buttons 1 to 3 weigh their own number and button 4 weighs 3, so all four make 9. Each
        // button hides after use, so each weight is added at most once until taken back.
        if (g==4)
        {
            p2g += 3;
        }
        else
        {
            p2g += g;
        }
        fmaBtns[g - 1].gameObject.SetActive(false);
        fmaBackBtns[g - 1].gameObject.SetActive(true);
        PGUpdate();
    }

    public void FaMaBackClick(int g)
    {
        if (g == 4)
        {
            p2g -=3;
        }
        else
        {
            p2g -= g;
        }
        fmaBtns[g - 1].gameObject.SetActive(true);
        fmaBackBtns[g - 1].gameObject.SetActive(false);
        PGUpdate();
    }

    public void PGUpdate()
    {
        // The tilt is in degrees: 6 pieces against 4 weight turns the beam to 2.
        pg.DORotate(new Vector3(0,0,p1g-p2g),0.5f);
        Check();

    }

    public void Check()
    {
        if (selFmName=="s1_fmh")
        {
            // Nine pieces against 9 weight needs all four weights (1 + 2 + 3 + 3).
            if (p1g==9&&p2g==9)
            {
                gameSceneManager.instance.getItem(item1, "s1_fmh1", 1);
                gameSceneManager.instance.useItem("s1_fmh", true);
                // Init calls PGUpdate again, but with selFmName cleared this Check matches no
                // branch, so the reset does not recurse.
                Init();
            }
        } 
        else if (selFmName == "s1_fmhei")
        {
            if (p1g == 6 && p2g == 6)
            {
                gameSceneManager.instance.getItem(item2, "s1_fmhei1", 1);
                gameSceneManager.instance.useItem("s1_fmhei", true);
                Init();
            }
        }
        else if (selFmName == "s1_fmhuang")
        {
            if (p1g == 9 && p2g == 9)
            {
                gameSceneManager.instance.getItem(item3, "s1_fmhuang1", 1);
                gameSceneManager.instance.useItem("s1_fmhuang", true);
                Init();
            }
        }
        else if (selFmName == "s1_fmq")
        {
            if (p1g == 6 && p2g == 6)
            {
                gameSceneManager.instance.getItem(item4, "s1_fmq1", 1);
                gameSceneManager.instance.useItem("s1_fmq", true);
                Init();
            }
        }
    }
}
