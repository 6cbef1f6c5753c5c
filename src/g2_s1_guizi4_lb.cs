using UnityEngine;
using DG.Tweening;

/// <summary>
/// Runs a two-cup water puzzle. One cup at a time can sit in the slot, with capacities of 5 and 9.
/// opIndex is -1 when the slot is empty, or 0 or 1 for the cup in it, and it is saved with
/// SetOtherInfo so it survives reloads. The saved levels "g2_s1_lianbei1" and "g2_s1_lianbei2"
/// change only by pouring the other selected cup into the placed one. updataShuiWei redraws the
/// placed cup and its level from the saved values.
/// </summary>
public class g2_s1_guizi4_lb : baseGuizi
{
    public Transform[] lianbeis;
    public Transform[] shuiWeis;
    public GameObject anim1;
    public GameObject anim2;
    public Transform putClick;
    public Transform GetClick;
    public Transform pushWaterClick;

    public Transform item1;
    public Transform item2;

    /// <summary>
    /// Selected-item names are matched with string Contains, a substring test on this comma-joined
    /// list.
    /// </summary>
    private string useList = "g2_s1_lianbei1,g2_s1_lianbei2";
    private int opIndex;
    // Use this for initialization
    void Start()
    {
        NewEventInterface.AddOnEvent(putClick, Click);
        NewEventInterface.AddOnEvent(GetClick, Click);
        NewEventInterface.AddOnEvent(pushWaterClick, Click);
        // A missing saved value defaults to "-1", meaning no cup is placed.
        opIndex = int.Parse(GetOtherInfo("g2_s1_lianbei_opIndex", "-1", -1, -1));
        print(opIndex);
        updataShuiWei();
    }

    void OnEnable()
    {
        base.OnEnable();
    }
    void Awake()
    {
        base.Awake();
    }

    void Click(Transform tr)
    {
        // The put point places a cup when the slot is empty and pours into the placed cup
        // otherwise.
        if (tr == putClick)
        {
            if (opIndex == -1)
            {
                putItem();
            }
            else
            {
                changeWater();
            }

        }
        else if (tr == GetClick)
        {
            // Taking back returns the placed cup to the backpack, clears the slot and hides the
            // take button.
            if (opIndex == -1)
            {
                return;
            }
            if (opIndex == 0)
            {
                gameSceneManager.instance.getItem(item1, "g2_s1_lianbei1", 1);
            }
            else if (opIndex == 1)
            {
                gameSceneManager.instance.getItem(item2, "g2_s1_lianbei2", 1);
            }
            opIndex = -1;
            SetOtherInfo("g2_s1_lianbei_opIndex", "-1", -1, -1);
            GetClick.gameObject.SetActive(false);
            updataShuiWei();
        }
    }

    /// <summary>
    /// Puts the selected cup into the slot and records which one it is before the fly animation
    /// starts. The take button and the level display appear only after the clone reaches the put
    /// point.
    /// </summary>
    void putItem()
    {
        GameObject obj = gameSceneManager.instance.GetSelectOBJ();
        if (obj != null && useList.Contains(obj.name))
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            Transform tras = obj.transform.Find("daoju");
            Transform ItemClone = Instantiate(tras, tras.position, tras.rotation, tras.parent);
            ItemClone.SetParent(uiManager.instance.transform, true);
            if (obj.name == "g2_s1_lianbei1")
            {
                opIndex = 0;
                SetOtherInfo("g2_s1_lianbei_opIndex", "0", -1, -1);
                
            }
            else
            {
                opIndex = 1;
                SetOtherInfo("g2_s1_lianbei_opIndex", "1", -1, -1);
            }
            ItemClone.DOMove(putClick.position, 0.5f).OnKill(() =>
            {
                GetClick.gameObject.SetActive(true);
                updataShuiWei();
                DestroyObject(ItemClone.gameObject);
            });
            gameSceneManager.instance.useItem(obj.name, true);
        }
    }

    void changeWater()
    {
        GameObject obj = gameSceneManager.instance.GetSelectOBJ();
        if (obj != null && useList.Contains(obj.name))
        {
            // A placed cup whose top level child is already shown is full, so nothing is poured.
            if (shuiWeis[opIndex].GetChild(shuiWeis[opIndex].childCount - 1).gameObject.activeSelf)
            {
                return;
            }
            GetClick.gameObject.SetActive(false);
            int lb1 = int.Parse(GetOtherInfo("g2_s1_lianbei1", "0", -1, -1));
            int lb2 = int.Parse(GetOtherInfo("g2_s1_lianbei2", "0", -1, -1));
            if (opIndex == 0)
            {
                // Pours cup 2 into cup 1, which holds 5. With lb1=2 and lb2=7, the room is 3 and
                // the rest is 4, giving lb1=5 and lb2=4. With lb1=2 and lb2=2 the rest is -1, so
                // everything moves: lb1=4 and lb2=0.
                int cha = 5 - lb1;
                int shuai = lb2 - cha;
                // An empty source cup pours nothing and only restores the take button.
                if (lb2 <= 0)
                {
                    GetClick.gameObject.SetActive(true);
                    return;
                }
                if (shuai <= 0)
                {
                    lb1 += lb2;
                    lb2 = 0;
                }
                else
                {
                    lb1 = 5;
                    lb2 = shuai;
                }
                anim1.gameObject.SetActive(true);
                timerManager.GetInstance().addTimer(1, (int timerID, System.Object userData) =>
                {
                    updataShuiWei();
                });
            }
            else if (opIndex == 1)
            {
                // The same pour in the other direction: cup 1 into cup 2, which holds 9.
                int cha = 9 - lb2;
                int shuai = lb1 - cha;
                if (lb1 <= 0)
                {
                    GetClick.gameObject.SetActive(true);
                    return;
                }
                if (shuai <= 0)
                {
                    lb2 += lb1;
                    lb1 = 0;
                }
                else
                {
                    lb2 = 9;
                    lb1 = shuai;
                }
                anim2.gameObject.SetActive(true);
                timerManager.GetInstance().addTimer(1, (int timerID, System.Object userData) =>
                {
                    updataShuiWei();
                });
            }
            // The new levels are saved at once, but the display is redrawn by the one-second timer
            // after the pour animation.
            SetOtherInfo("g2_s1_lianbei1", lb1 + string.Empty, -1, -1);
            SetOtherInfo("g2_s1_lianbei2", lb2 + string.Empty, -1, -1);
        }
    }

    /// <summary>
    /// Hides both cups and all their level children, then shows only the placed cup. Level n is
    /// shown by the level child at index n-1, so lb1=3 turns on child 2, and level 0 shows no
    /// child.
    /// </summary>
    void updataShuiWei()
    {
        heidArry(shuiWeis);
        heidArry(lianbeis);
        if (opIndex == -1)
        {
            return;
        }
        GetClick.gameObject.SetActive(true);
        int lb1 = int.Parse(GetOtherInfo("g2_s1_lianbei1", "0", -1, -1));
        int lb2 = int.Parse(GetOtherInfo("g2_s1_lianbei2", "0", -1, -1));
        shuiWeis[opIndex].gameObject.SetActive(true);
        lianbeis[opIndex].gameObject.SetActive(true);
        if (opIndex == 0)
        {
            if (lb1 != 0)
            {
                shuiWeis[opIndex].GetChild(lb1 - 1).gameObject.SetActive(true);
            }
        }
        else if (opIndex == 1)
        {
            if (lb2 != 0)
            {
                shuiWeis[opIndex].GetChild(lb2 - 1).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns the index of the first shown level child of the placed cup, or -1 when none is
    /// shown.
    /// </summary>
    int GetLBShuiWei()
    {
        Transform shui = shuiWeis[opIndex];
        for (int i = 0; i < shui.childCount; i++)
        {
            if (shui.GetChild(i).gameObject.activeSelf)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// True when neither cup object is currently shown.
    /// </summary>
    bool noLB()
    {
        for (int i = 0; i < lianbeis.Length; i++)
        {
            if (lianbeis[i].gameObject.activeSelf)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Hides each transform and its direct children, leaving deeper descendants unchanged.
    /// </summary>
    private void heidArry(Transform[] trA)
    {
        for (int i = 0; i < trA.Length; i++)
        {
            Util.SetActive(trA[i], false);
            heidAllChild(trA[i]);
        }
    }
    private void heidAllChild(Transform tr)
    {
        for (int i = 0; i < tr.childCount; i++)
        {
            Util.SetActive(tr.GetChild(i), false);
        }
    }
}
