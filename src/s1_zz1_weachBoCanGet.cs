/*
 * At Start, takes the first child's name from the last active info entry. It maps one of four
 * names to an entry of show as the first object to open, then calls onOpen.
 */
using UnityEngine;

public class s1_zz1_weachBoCanGet : baseGuizi
{
    public Transform itemRoot;

    public GameObject[] show;
    public GameObject[] info;

    void Start()
    {
        string name = string.Empty;
        for (int i = 0; i < info.Length; i++)
        {
            if (info[i].gameObject.activeSelf == false)
            {
                continue;
            }
            name = info[i].transform.GetChild(0).name;
        }
        // With no active info entry onOpen is not called; a name that is not listed still calls
        // onOpen with the list unchanged.
        if (name == string.Empty)
        {
            return;
        }
        if (name == "s1_fmh1")
        {
            完成后要打开的物体列表[0] = show[0];
        }
        else if (name == "s1_fmhei1")
        {
            完成后要打开的物体列表[0] = show[1];
        }
        else if (name == "s1_fmhuang1")
        {
            完成后要打开的物体列表[0] = show[2];
        }
        else if (name == "s1_fmq1")
        {
            完成后要打开的物体列表[0] = show[3];
        }

        onOpen();
    }

    void OnEnable()
    {
        // 调用：此组件的父类的当前方法
        base.OnEnable();
    }

    void Awake()
    {
        // 调用：此组件的父类的当前方法
        base.Awake();
    }

}
