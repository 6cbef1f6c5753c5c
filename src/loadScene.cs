using UnityEngine;

/// <summary>
/// When enabled with a sceneName containing "scene", waits 0.1 seconds through timerManager, then
/// marks itself opened and asks gameSceneManager to show that panel. Any other name only logs and
/// returns, which also skips base.OnEnable.
/// </summary>
public class loadScene : baseGuizi {
    //用来存储要加载的场景名字
    public string sceneName;

    void OnEnable()
    {
        //如果是scene名称指定的场景,不能走到这里来才对
        if (!sceneName.Contains("scene"))
        {
            print("请不要在这里加载非场景panel，加载特写请到scene里创建btn");
            return;
        }
        base.OnEnable();
        timerManager.GetInstance().addTimer(0.1f, over);

    }

    void over(int id,object obj)
    {
        onOpen();
        gameSceneManager.instance.showPanel(sceneName, true, true);

    }
}
