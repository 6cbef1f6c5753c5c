/*
 * Base of the game's interactive scene objects ("guizi"): cabinets, slots, pick-ups and puzzles.
 * It knows the level and scene it belongs to (GameManager's current ones when not set), the key
 * its open state is saved under, and the objects to open and to close when it completes. onOpen is
 * that completion step: it shows and hides those objects and saves each one's open state. An
 * object with a save key registers itself with gameSceneManager, so that RemotechangeOtherOP finds
 * it by key, level and scene. GetCanOp refuses while a UI panel covers the scene, except for objects
 * inside the shown item panel.
 */
using UnityEngine;

public class baseGuizi : MonoBehaviour
{
    public int LevelInGame;
    public int sceneInGame;
    public string saveOpenInfoKey;
    public bool DefaultValue;
    public bool isCanClose;
    public bool isItemPanelShow;
    public GameObject[] 完成后要打开的物体列表;
    public GameObject[] 完成后要关闭的物体列表;

    protected void Awake()
    {
        setLevelInGame();
    }

    protected void OnEnable()
    {
        setLevelInGame();
        if (saveOpenInfoKey != string.Empty && gameSceneManager.instance != null)
        {
            gameSceneManager.instance.registerGlobalOP(saveOpenInfoKey + "|" + LevelInGame + "," + sceneInGame, gameObject);
        }
    }

    public void setLevelInGame()
    {
        if (LevelInGame == 0)
        {
            LevelInGame = GameManager.cur_level;
        }
        if (sceneInGame == 0)
        {
            sceneInGame = GameManager.cur_scene;
        }
    }

    public bool GetCanOp()
    {
        return !PanelManager.isUiShow || isItemPanelShow;
    }

    public void onOpen()
    {
        for (int i = 0; i < 完成后要打开的物体列表.Length; i++)
        {
            changeOpenState(完成后要打开的物体列表[i], true);
        }
        for (int i = 0; i < 完成后要关闭的物体列表.Length; i++)
        {
            changeOpenState(完成后要关闭的物体列表[i], false);
        }
    }

    private void changeOpenState(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(state);
        baseGuizi guizi = go.GetComponent<baseGuizi>();
        if (guizi != null && guizi.saveOpenInfoKey != string.Empty)
        {
            guizi.setLevelInGame();
            SQLManager.GetInstance().ChangeOPState(guizi.saveOpenInfoKey, guizi.LevelInGame, guizi.sceneInGame, state);
        }
    }

    public void OtherCheck()
    {
        if (GetCanOp())
        {
            onOpen();
        }
    }

    public void showPassBtn()
    {
        Transform passBtn = transform.Find("passBtn");
        if (passBtn != null)
        {
            passBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the object at objPath under the current scene panel of this object's scene active or
    /// inactive, e.g. "getItemRoot/key" or "openGuiziRoot/3".
    /// </summary>
    public void chengeSceneOBJState(string objPath, bool state)
    {
        GameObject scene = gameSceneManager.instance.FindGlobalOBJ("scene" + sceneInGame);
        if (scene == null)
        {
            return;
        }
        Transform tr = scene.GetComponent<scenePanel_common>().root.Find(objPath);
        if (tr != null)
        {
            Util.SetActive(tr, state);
        }
    }

    public string GetOtherInfo(string key)
    {
        return GetOtherInfo(key, string.Empty, LevelInGame, sceneInGame);
    }

    public string GetOtherInfo(string key, string defaultValue)
    {
        return GetOtherInfo(key, defaultValue, LevelInGame, sceneInGame);
    }

    public string GetOtherInfo(string key, string defaultValue, int level, int scene)
    {
        string value = SQLManager.GetInstance().GetOtherInfo(key + "|" + level + "," + scene);
        return value == string.Empty ? defaultValue : value;
    }

    public void SetOtherInfo(string key, string value)
    {
        SetOtherInfo(key, value, LevelInGame, sceneInGame);
    }

    public void SetOtherInfo(string key, string value, int level, int scene)
    {
        SQLManager.GetInstance().SetOtherInfo(key + "|" + level + "," + scene, value);
    }

    public int addTimer(float time, float repeat = 0, int userData = 0)
    {
        return timerManager.GetInstance().addTimer(time, repeat, (timerID, data) =>
        {
            if (this != null)
            {
                onTimer(timerID, (int)data);
            }
        }, userData);
    }

    public void delTimer(int handle)
    {
        timerManager.GetInstance().cancelTimer(handle);
    }

    public virtual void onTimer(int timerHandle, int userData)
    {
    }

    /// <summary>
    /// Timer callback that closes the object handed over as user data (a Transform).
    /// </summary>
    public void aotoClose(int timerID, object userData)
    {
        Transform tr = userData as Transform;
        if (tr != null)
        {
            Util.SetActive(tr, false);
        }
    }
}
