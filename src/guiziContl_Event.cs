/*
 * A plain variant of the close-up controller: the panel itself is root and nothing animates. Start
 * registers the return button and can send openOverMethod to the panel named CallObjName. It fills
 * levelInGame and applies saved opened states to children that carry baseGuizi. OnEnable repeats
 * that only with OnEnableReInit and only after Start has run. The return button goes straight back
 * with lastPanel(false).
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 小物体界面控制器特殊
/// </summary>
public class guiziContl_Event : MonoBehaviour
{
    public string CallObjName;
    public string openOverMethod;

    GameObject CallObj;
    Transform returnBtn;            //返回按钮
    Transform root;
    float startTime;
    /// <summary>
    /// Set by Start, so the first OnEnable, which comes before Start, does nothing.
    /// </summary>
    bool isInit;

    public int levelInGame;
    //是否需要每次onenable都进行init等操作
    public bool OnEnableReInit;
    void Start()
    {
        returnBtn = transform.Find("return");
        root =transform;
        NewEventInterface.AddOnEvent(returnBtn, Click);
        if (openOverMethod != string.Empty)
        {
            CallObj = PanelManager.GetInstance().GetPanel(CallObjName).gameObject;
            if (CallObj == null)
            {
                print("没有找到需要调用的物体");
            }
            else
            {
                // SendMessage calls the named method on every component of that panel's object,
                // once per Start.
                CallObj.SendMessage(openOverMethod);
            }
        }
        isInit = true;
        if (levelInGame == 0)
        {
            levelInGame = GameManager.cur_level;
        }
        initChildRoot();
    }

    void OnEnable()
    {
        if (!isInit)
        {
            return;
        }
        if (OnEnableReInit)
        {
            initChildRoot();
        }
    }
    //对子物体的根物体进行状态修改（已拾取或已打开）
    void initChildRoot()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            baseGuizi baseCS = root.GetChild(i).GetComponent<baseGuizi>();
            if (baseCS != null) //只有根目录的子物体挂有脚本
            {
                if (baseCS.saveOpenInfoKey != string.Empty)
                {
                    if (levelInGame == 0)
                    {
                        levelInGame = GameManager.cur_level;
                    }
                    // The scene argument is fixed at 0 here: the state saved under any scene of the level.
                    bool isOpen = SQLManager.GetInstance().GetOPState(baseCS.saveOpenInfoKey, levelInGame, 0, baseCS.DefaultValue);
                    if (isOpen)
                    {
                        root.GetChild(i).gameObject.SetActive(true);
                    }
                    else
                    {
                        root.GetChild(i).gameObject.SetActive(false);
                        // Closed children marked isCanClose are also scaled to zero, not only
                        // deactivated.
                        if (baseCS.isCanClose)
                        {
                            root.GetChild(i).localScale = new Vector3(0, 0, 0);
                        }
                    }
                }
            }
        }
    }
    public void Click(Transform tr)
    {
        if (tr == returnBtn)
        {
            over();
        }
    }

    void over()
    {
        gameSceneManager.instance.lastPanel(false);
    }
}
