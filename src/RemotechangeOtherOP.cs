/*
 * Builds a composite key from the base name, level and scene, looks it up among gameSceneManager's
 * global objects, and calls the inherited onOpen. When no object is found, the open or closed
 * state is saved in SQLManager under the base name. When one is found, it becomes the only entry
 * of the inherited close list or open list.
 */
using UnityEngine;

public class RemotechangeOtherOP : baseGuizi
{
    public string key;
    public int level;
    public int scene;
    public bool isClose;

    private void Start()
    {
        // Zero means unset, so the level comes from the base class's LevelInGame; scene is handled
        // the same way below.
        if (level == 0)
        {
            level = LevelInGame;

        }

        if (scene == 0)
        {
            scene = sceneInGame;
        }

        key = key + "|" + level + "," + scene;

        GameObject go = gameSceneManager.instance.FindGlobalOP(key);

        if (go == null)
        {
            SQLManager.GetInstance().ChangeOPState(key.Split('|')[0], level, scene, !isClose);
        }
        else
        {
            if (isClose)
            {
                完成后要关闭的物体列表 = new GameObject[1] { go };
            }
            else
            {
                完成后要打开的物体列表 = new GameObject[1] { go };
            }
        }

        onOpen();
    }

    private void OnEnable()
    {
        base.OnEnable();
    }

    private new void Awake()
    {
        base.Awake();
    }
}
