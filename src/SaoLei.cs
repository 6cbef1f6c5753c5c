/*
 * Runs a tile-toggle puzzle. Each button in btns flips the active state of its second child, and
 * every click then compares the whole grid against three accepted patterns. A match calls onOpen,
 * but only when GetCanOp allows it. Every enable resets the grid so that only tiles 3, 8 and 9 are
 * lit.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaoLei : baseGuizi {

    public List<Transform> btns;
    public List<Transform> rightBtn;
    public bool[] start;
    /// <summary>
    /// Each answer array is indexed like btns, so it must be at least as long as btns or che
    /// throws.
    /// </summary>
    public bool[] ans;
    public bool[] ans2;
    public bool[] ans3;

    void Start()
    {
        for (int i = 0; i < btns.Count; i++)
        {
            NewEventInterface.AddOnEvent(btns[i], Click);
        }
    }
    void Click(Transform go)
    {
        Debug.Log( go.name + rightBtn.Contains(go));
        if (btns.Contains(go))
        {
            // Child 1 is the lit marker, and a click inverts it.
            if (go.GetChild(1).gameObject.activeSelf)
            {
                go.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                go.GetChild(1).gameObject.SetActive(true);
            }
        }
        Check();
    }
    void OnEnable()
    {
        base.OnEnable();
        Init();
    }
    void Init()
    {

        for (int i = 0; i < btns.Count; i++)
        {
            btns[i].GetChild(1).gameObject.SetActive(false);
        }
        // These lines assume btns has at least ten entries; index 3 is the fourth button.
        btns[3].GetChild(1).gameObject.SetActive(true);
        btns[8].GetChild(1).gameObject.SetActive(true);
        btns[9].GetChild(1).gameObject.SetActive(true);
    }
    void Awake()
    {
        base.Awake();
    }
    void Check()
    {
        // Any one of the three patterns opens the cabinet, and the check stops at the first
        // pattern that matches.
        if (che(ans) || che(ans2) || che(ans3))
        {
            if (GetCanOp())
            {
                onOpen();
                
            }
            Debug.Log("success");
        }
    }
    bool che(bool[] an)
    {
        for (int i = 0; i < btns.Count; i++)
        {
            // The first tile whose flag differs ends the comparison early.
            if (btns[i].GetChild(1).gameObject.activeSelf != an[i])
            {
                Debug.Log("s");
                return false;
            }
                
        }
        return true;
    }
}
