/*
 * Drives a close-up panel that pops its "root" child in with a scale tween and shows or hides
 * root's children by their saved opened state. Awake finds "return" and "root", can send
 * openOverMethod to the panel named CallObjName, sets isInit and starts the first pop-in. OnEnable
 * plays the pop-in again on each activation. The return button stays hidden until a pop-in tween
 * ends; pressing it shrinks root and then goes back through gameSceneManager.lastPanel(false).
 * PanelManager.isUiShow is set while the panel is enabled and cleared when it is disabled.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 事件
/// </summary>
public class Event_guiziContl : MonoBehaviour
{
    public string CallObjName;
    /// <summary>
    /// Sent once with SendMessage in Awake to the panel found by CallObjName; an empty string skips
    /// the lookup and the call.
    /// </summary>
    public string openOverMethod;

    GameObject CallObj;
    Transform returnBtn;            //返回按钮
    Transform root;
    float startTime;
    bool isInit;

    /// <summary>
    /// Level used for saved-state lookups; 0 means use GameManager.cur_level, which initChildRoot
    /// writes back here on first use.
    /// </summary>
    public int levelInGame;
    //是否缩放到0，0，0不显示
    public bool isScaleZero;
    //是否需要每次onenable都进行init等操作
    public bool OnEnableReInit;
    void Awake()
    {
        returnBtn = transform.Find("return");
        returnBtn.gameObject.SetActive(false);
        root = transform.Find("root");
        // Root starts at zero scale so the OutBack tween can grow it; with isScaleZero it keeps
        // its scene scale and the tween only settles it at 1.
        if (!isScaleZero)
        {
            root.localScale = Vector3.zero;
        }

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
                CallObj.SendMessage(openOverMethod);
            }
        }

        isInit = true;
        // DOTween kills a tween when it completes by default, so OnKill shows the return button
        // only after the grow ends.
        root.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() =>
        {
            returnBtn.gameObject.SetActive(true);
        });   //动画
        initChildRoot();
    }

    void OnEnable()
    {
        PanelManager.isUiShow = true;
        if (!isInit)
        {
            PanelManager.isUiShow = true;
            transform.GetComponent<Image>().DOFade(0.7f, 0);
            if (root == null)
            {
                root = transform.Find("root");
                returnBtn = transform.Find("return");
            }
            if (!isScaleZero)
            {
                root.localScale = Vector3.zero;
            }

        }
        if (OnEnableReInit)
        {
            initChildRoot();
        }
        root.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() =>      //动画
        {
            returnBtn.gameObject.SetActive(true);
        });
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
                    // Set on every child that has a save key, before its saved state decides
                    // whether it shows.
                    baseCS.isItemPanelShow = true;
                    if (levelInGame == 0)
                    {
                        levelInGame = GameManager.cur_level;
                    }
                    // The scene argument is fixed at 0 here (the state saved under any scene of
                    // the level), while guiziContl passes GameManager.cur_scene.
                    bool isOpen = SQLManager.GetInstance().GetOPState(baseCS.saveOpenInfoKey, levelInGame, 0, baseCS.DefaultValue);
                    if (isOpen)
                    {
                        Util.SetActive(root.GetChild(i).gameObject, true);
                    }
                    else
                    {
                        Util.SetActive(root.GetChild(i).gameObject, false);
                    }
                }
            }
        }
    }
    public void Click(Transform tr)
    {
        if (tr == returnBtn)
        {
            returnBtn.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            if (!isScaleZero)
            {
                // The back action waits for the 0.2 s InBack shrink, because over only runs from
                // the tween's OnKill.
                root.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(over);
            }
            else
            {
                // A zero-duration tween to scale 1 gives no visible shrink but still reaches over
                // through the same OnKill path.
                root.DOScale(new Vector3(1, 1, 1), 0).SetEase(Ease.InBack).OnKill(over);
            }
        }
    }

    void over()
    {
        gameSceneManager.instance.lastPanel(false);

    }
    void OnDisable()
    {
        PanelManager.isUiShow = false;
    }
}
