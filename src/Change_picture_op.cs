/*
 * Runs a combination lock. Each button in item_btn shows one numbered child image, and clicking it
 * advances that button's value in lockList, wrapping back to 1. After each click the values are
 * compared with ans; a full match calls onOpen when GetCanOp allows it and sets isOpen, which
 * freezes the shown images. Re-enabling before it is solved resets the values to start.
 */
using UnityEngine;

public class Change_picture_op : baseGuizi
{
    public Transform[] item_btn;
    int MAXImage = 0;
    public int[] start;
    public int[] ans ;
    bool isOpen;
    bool isInit;
    int[] lockList;
    void Start()
    {
        lockList = new int[start.Length];

        for (int i= 0; i < start.Length; i++)
        {
            lockList[i] = start[i];
        }
        MAXImage = item_btn[0].childCount;
        init();
        isInit = true;
    }
    private void OnEnable()
    {
        base.OnEnable();
        // isInit skips the reset on the first enable, which comes before Start has filled
        // lockList.
        if (isInit && (isOpen == false))
        {
            for (int i = 0; i < start.Length; i++)
            {
                lockList[i] = start[i];
            }
            init();
        }
        showPassBtn();
    }
    
    void init()
    {
        for (int i = 0; i < item_btn.Length; i++)
        {   
            NewEventInterface.AddOnEvent(item_btn[i], Click1);
            changePassWord(item_btn[i].gameObject, lockList[i], true);
        }
        
    }

    public void Click1(Transform tr)
    {
        GameObject go = tr.gameObject;
        for (int i = 0; i < item_btn.Length; i++)
        {
            if (tr == item_btn[i])
            {
                lockList[i]++;
                // The child count of the first button sets the wrap for every button: with 4
                // children, a value of 4 steps to 5, equals MAXImage+1 and wraps to 1.
                if (lockList[i] == (MAXImage+1))
                {
                    lockList[i] = 1;
                }
                changePassWord(go, lockList[i]);
            }
        }
    }
    void changePassWord(GameObject go,int numb,bool init=false)
    {
        if (isOpen)
        {
            return;
        }
        for (int z = 0; z < go.transform.childCount; z++)
        {
            go.transform.GetChild(z).gameObject.SetActive(false);
        }

        // The init path tolerates a missing child and skips the click sound and the answer check.
        if (init)
        {
            if (go.transform.Find(string.Empty + numb))
            {
                go.transform.Find(string.Empty + numb).gameObject.SetActive(true);
            }
            return;
        }

        go.transform.Find(string.Empty + numb).gameObject.SetActive(true);

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for (int i = 0; i < lockList.Length; i++)
        {
            if (lockList[i] != ans[i])
            {
                return;
            }
        }
        success();
    }
    void success()
    {
        if (GetCanOp())
        {
            onOpen();
            isOpen = true;
        }
    }
}
