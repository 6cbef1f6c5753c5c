/*
 * Two-tap pick: the first tap puts marker kk on that button and stores its index. The second tap
 * hides kk and calls onOpen, if GetCanOp allows, only for index 60 followed by 4.
 */
using UnityEngine;

public class XiangQi : baseGuizi
{
    public Transform[] btns;

    public GameObject kk;

    public int selIndex;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnEnable()
    {
        kk.SetActive(false);
        // 999 marks no selection.
        selIndex = 999;
    }

    public void BtnClick(int index)
    {

        if (kk.activeSelf)
        {
            kk.SetActive(false);
            if (selIndex==60&&index==4)
            {
                if (GetCanOp())
                {
                    print(1);
                    onOpen();
                }
            }
            selIndex = 999;
        }
        else
        {
            kk.transform.position = btns[index].position;
            kk.SetActive(true);
            selIndex = index;
        }
    }
}
