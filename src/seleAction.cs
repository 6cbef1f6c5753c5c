/*
 * On each enable, shows choice SeleID through GameManager. When option 1–4 is chosen, the
 * PlayerPrefs flag "valueKey"+number is set if that option's number is nonzero. The option's
 * object is then queued as the single entry of the inherited open list, and onOpen runs if
 * GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;

public class seleAction : baseGuizi
{
    public int seleA_int;
    public int seleB_int;
    public int seleC_int;
    public int seleD_int;

    public string SeleID;

    public GameObject seleA;
    public GameObject seleB;
    public GameObject seleC;
    public GameObject seleD;

    public int seleNumb;

    void OnEnable()
    {
        base.OnEnable();
        // Reset to one empty slot on each enable; openGuizi fills it.
        完成后要打开的物体列表 = new GameObject[1];
        GameManager.GetInstance().showSele(SeleID, openGuizi);
    }

    private void openGuizi(int index)
    {
        print("sele --" + index);

        // Example: index 2 with seleB_int 5 sets "valueKey5" to 1 and queues seleB; any other
        // index leaves the slot null.
        switch (index)
        {
            case 1:
                if (seleA_int != 0)
                {
                    PlayerPrefs.SetInt("valueKey" + seleA_int, 1);
                }
                完成后要打开的物体列表[0] = seleA;
                break;
            case 2:
                if (seleB_int != 0)
                {
                    PlayerPrefs.SetInt("valueKey" + seleB_int, 1);
                }
                完成后要打开的物体列表[0] = seleB;
                break;
            case 3:
                if (seleC_int != 0)
                {
                    PlayerPrefs.SetInt("valueKey" + seleC_int, 1);
                }
                完成后要打开的物体列表[0] = seleC;
                break;
            case 4:
                if (seleD_int != 0)
                {
                    PlayerPrefs.SetInt("valueKey" + seleD_int, 1);
                }
                完成后要打开的物体列表[0] = seleD;
                break;
        }

        if (GetCanOp())
        {
            onOpen();
        }
    }
}
