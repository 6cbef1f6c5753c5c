/*
 * Runs a lights-out puzzle on a 3 by 3 grid of buttons named "1" to "9" under btnRoot. Each cell
 * has a lit child under dianLiangRoot and an unlit child under extinctRoot with the same name. A
 * click flips both children for the clicked cell and for its up, down, left and right neighbours.
 * The puzzle is solved when every lit child except "5" is active; this calls onOpen and sets
 * isPass to ignore further clicks. Each re-enable after Start puts every cell back to unlit.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class change_color_9gge : baseGuizi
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
    Transform Mask;
    bool isPass;

    bool isInit;
    void Start()
    {
        LightRoot = transform.Find("dianLiangRoot");
        extinctRoot = transform.Find("ximieRoot ");
        btn1 = transform.Find("btnRoot/1");
        btn2 = transform.Find("btnRoot/2");
        btn3 = transform.Find("btnRoot/3");
        btn4 = transform.Find("btnRoot/4");
        btn5 = transform.Find("btnRoot/5");
        btn6 = transform.Find("btnRoot/6");
        btn7 = transform.Find("btnRoot/7");
        btn8 = transform.Find("btnRoot/8");
        btn9 = transform.Find("btnRoot/9");
        NewEventInterface.AddOnEvent(btn1, Click);
        NewEventInterface.AddOnEvent(btn2, Click);
        NewEventInterface.AddOnEvent(btn3, Click);
        NewEventInterface.AddOnEvent(btn4, Click);
        NewEventInterface.AddOnEvent(btn5, Click);
        NewEventInterface.AddOnEvent(btn6, Click);
        NewEventInterface.AddOnEvent(btn7, Click);
        NewEventInterface.AddOnEvent(btn8, Click);
        NewEventInterface.AddOnEvent(btn9, Click);
        isInit = true;
    }
    private void OnEnable()
    {
        base.OnEnable();
        // Skipped on the first enable, which runs before Start has found the roots.
        if (isInit == true)
        {
            for (int i = 0; i < LightRoot.childCount; i++)
            {
                LightRoot.GetChild(i).gameObject.SetActive(false);
            }

            for (int i = 0; i < extinctRoot.childCount; i++)
            {
                extinctRoot.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Shrinks the object to zero over 0.4 s with an InBack ease and fades its Image out over 0.35
    /// s. OnKill deactivates the object; with DOTween's default auto-kill, that happens when the
    /// scale tween completes.
    /// </summary>
    public void Click1(Transform tr)
    {
        transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnKill(() =>
        {
            transform.gameObject.SetActive(false);
        });
        transform.GetComponent<Image>().DOFade(0, 0.35f);
    }
    private void Click(Transform tr)
    {
        if (isPass)
        {
            return;
        }

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeState(tr.name);
        changeOther(int.Parse(tr.name));
        check();
    }
    void changeState(string str)
    {
        Transform lightTr = LightRoot.Find(str);
        Transform extinctTr = extinctRoot.Find(str);
        lightTr.gameObject.SetActive(!lightTr.gameObject.activeSelf);
        extinctTr.gameObject.SetActive(!extinctTr.gameObject.activeSelf);
    }
    private void check()
    {
        for (int i = 0; i < LightRoot.childCount; i++)
        {
            // Cell "5" may be in either state when the puzzle counts as solved.
            if (LightRoot.GetChild(i).name == "5")
            {
                continue;
            }
            if (LightRoot.GetChild(i).gameObject.activeSelf == false)
            {
                return;
            }
        }
        onOpen();
        isPass = true;

    }

    /// <summary>
    /// Neighbours are the cells 3 and 1 away in grid order, and the index checks keep left and
    /// right moves on the same row. For index 4, cell 1 is flipped, the left move is skipped
    /// because 4 starts a row, and cells 5 and 7 are flipped.
    /// </summary>
    private void changeOther(int index)
    {
        int neighbour = index - 3;
        if ((neighbour > 0) && (neighbour < 10))
        {
            changeState(neighbour + string.Empty);
        }

        neighbour = index - 1;
        if ((index != 1) && (index != 4) && (index != 7))
        {
            if (((neighbour >= 1) && (neighbour <= 3)) || ((neighbour >= 4) && (neighbour <= 6)) || ((neighbour >= 7) && (neighbour <= 9)))
            {
                changeState(neighbour + string.Empty);
            }
        }
        neighbour = index + 1;
        if ((index != 3) && (index != 6) && (index != 9))
        {
            if (((neighbour >= 1) && (neighbour <= 3)) || ((neighbour >= 4) && (neighbour <= 6)) || ((neighbour >= 7) && (neighbour <= 9)))
            {
                changeState(neighbour + string.Empty);
            }
        }
        neighbour = index + 3;
        if ((neighbour > 0) && (neighbour < 10 ))
        {
            changeState(neighbour + string.Empty);
        }
        
    }
}
