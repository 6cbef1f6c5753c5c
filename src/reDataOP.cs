using UnityEngine;

public class reDataOP : baseGuizi
{
    // Start is called before the first frame update
    void Start()
    {
        reData.clearAllData();
        GameManager.GetInstance().goHome(string.Empty);
    }

    /// <summary>
    /// 组件激活时调用当前方法
    /// </summary>
    void OnEnable()
    {
        // 调用：此组件的父类的当前方法
        base.OnEnable();
    }

    /// <summary>
    /// 组件被绑定时调用当前方法
    /// </summary>
    void Awake()
    {
        // 调用：此组件的父类的当前方法
        base.Awake();
    }

    // END：游戏内代码
}
