/*
 * Calls onOpen as soon as the component starts, with no conditions.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;

public class showCJPanel : baseGuizi
{
    public string CJName;
    void Start()
    {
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
