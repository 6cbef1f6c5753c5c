/*
 * Two-hand dial puzzle. Each button in tras turns 90 degrees when clicked and may step a hand
 * through twelve 30-degree positions. onOpen runs when both positions equal fzans and szans and
 * GetCanOp returns true. OnEnable snaps buttons, hands and positions back to 0.
 */
using UnityEngine;
using DG.Tweening;

public class MaoJiGuan : baseGuizi
{
    public Transform[] tras;
    public Transform fz;
    public Transform sz;
    public int fzindex = 0;
    public int szindex = 0;

    public int fzans = 0;
    public int szans = 0;
    void Start()
    {
        for (int i = 0; i < tras.Length; i++)
        {
            NewEventInterface.AddOnEvent(tras[i], Click, "ButtononClick");
        }
    }
    private void OnEnable()
    {
        base.OnEnable();
        for (int i = 0; i < tras.Length; i++)
        {
            tras[i].DOLocalRotate(new Vector3(0, 0, 0), 0);
        }
        fzindex = 0;
        szindex = 0;
        sz.DOLocalRotate(new Vector3(0, 0, 0), 0);
        fz.DOLocalRotate(new Vector3(0, 0, 0), 0);

    }
    void Click(Transform tr)
    {

        // Buttons named 3 and 1 move sz forward and back, and 2 and 5 move fz forward and back.
        // Other names only turn.
        tr.Rotate(new Vector3(0, 0, 90));

        if (tr.name == "3")
        {
            if (szindex == 11)
            {
                szindex = 0;
            }
            else
            {
                szindex++;
            }
            sz.DOLocalRotate(new Vector3(0, 0, szindex * 30), 0);
        }
        else if (tr.name == "5")
        {
            // Stepping back from 0 wraps to 11, so the hand jumps to 330 degrees; stepping forward
            // from 11 wraps to 0.
            fzindex -= 1;
            if (fzindex == -1)
            {
                fzindex = 11;
            }

            fz.DOLocalRotate(new Vector3(0, 0, fzindex * 30), 0);
        }
        else if (tr.name == "1")
        {

            szindex -= 1;
            if (szindex == -1)
            {
                szindex = 11;
            }
            sz.DOLocalRotate(new Vector3(0, 0, szindex * 30), 0);
        }
        else if (tr.name == "2")
        {
            if (fzindex == 11)
            {
                fzindex = 0;
            }
            else
            {
                fzindex++;
            }


            fz.DOLocalRotate(new Vector3(0, 0, fzindex * 30), 0);
        }

        Check();


    }

    public void Check()
    {
        // fzans and szans must lie in 0 to 11 to be reachable. Check runs only after a click.
        if (fzindex != fzans)
        {
            return;
        }

        if (szindex != szans)
        {
            return;
        }
        print(1);

        if (GetCanOp())
        {
            onOpen();
        }
    }

}
