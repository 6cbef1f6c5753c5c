/*
 * On each enable, picks an object from objs by a counter saved under "chudian" and calls onOpen.
 */
using UnityEngine;

public class s12_7_chudian : baseGuizi
{
    public GameObject[] objs;
    void Start()
    {
       
    }

    void OnEnable()
    {
        // 调用：此组件的父类的当前方法
        base.OnEnable();
        int curID = int.Parse(GetOtherInfo("chudian", "0"));
        完成后要打开的物体列表[0] = objs[curID];
        curID++;
        // The counter stops at 2, so successive enables pick objs[0], objs[1], objs[2], then
        // objs[2] again.
        if (curID >= 3)
        {
            curID = 2;
        }
        SetOtherInfo("chudian", curID + "");
        onOpen();
    }

    void Awake()
    {
        // 调用：此组件的父类的当前方法
        base.Awake();
    }
}
