/*
 * Controls a close-up panel whose root children are shown or hidden by saved opened state, with an
 * optional pop-in animation. Start uses the panel itself as root when none is set and finds the
 * return button on the panel or under root. It fills levelInGame from GameManager.cur_level when
 * it is 0 and runs initChildRoot. Later activations run initChildRoot again only with
 * OnEnableReInit. With OnEnableAnim the background fades to 0.7 alpha and root grows from zero;
 * the return button reverses this and goes back once the shrink ends, otherwise it goes back at
 * once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 小物体界面控制器
/// </summary>
public class guiziContl : MonoBehaviour
{
    public string CallObjName;
    public string openOverMethod;

    GameObject CallObj;
    Transform returnBtn;            //返回按钮
    public Transform root;
    float startTime;
    /// <summary>
    /// Set by Start, so OnEnable does nothing on the first activation, which comes before Start.
    /// </summary>
    bool isInit;

    public int levelInGame;
    [Tooltip("设置后框架将不自动销毁该特写，默认自动销毁")]
    public bool DontAutoDestory;
    [Tooltip("设置后每次激活都会进行初始化，用于被别的操作影响自己子物体操作等显示与否")]
    public bool OnEnableReInit;

    [Header("被激活时是否需要动画？需要一个root来存放所有操作")]
    public bool OnEnableAnim;

    Image bgImage;
    /// <summary>
    /// Holds the background fade, so a new fade kills the running one instead of both driving the
    /// alpha.
    /// </summary>
    Tweener tween;
    void Start()
    {
        if (root == null)
        {
            root = transform;
        }
        returnBtn = transform.Find("return");
        if (returnBtn == null)
        {
            returnBtn = root.Find("return");
        }
        if (returnBtn == null)
        {
            print("请设置返回按钮");
        }
        NewEventInterface.AddOnEvent(returnBtn, Click);
        isInit = true;
        if (levelInGame == 0)
        {
            levelInGame = GameManager.cur_level;
        }
        initChildRoot();
        if (OnEnableAnim)
        {
            // The background is made fully transparent at once with a zero-duration tween, so
            // showAnim fades it up from nothing.
            transform.GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), 0);
            bgImage = transform.GetComponent<Image>();
            showAnim();
        }
    }

    void showAnim()
    {
        if (tween != null)
        {
            tween.Kill();
        }
        tween = bgImage.DOFade(0.7f, 2);
        returnBtn.gameObject.SetActive(false);
        // Root is reset to zero so every activation replays the whole grow.
        if (root.localScale.x != 0)
        {
            root.localScale = Vector3.zero;
        }
        // The return button stays hidden until the 0.3 s OutBack grow ends.
        root.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack).OnKill(() =>      //动画
        {
            returnBtn.gameObject.SetActive(true);
        });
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
        if (OnEnableAnim)
        {
            showAnim();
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
                    // The current scene is passed here, while the other controllers pass scene 0.
                    bool isOpen = SQLManager.GetInstance().GetOPState(baseCS.saveOpenInfoKey, levelInGame, GameManager.cur_scene, baseCS.DefaultValue);
                    if (isOpen)
                    {
                        Util.SetActive(root.GetChild(i).gameObject, true);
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
            if (OnEnableAnim)
            {
                if (tween != null)
                {
                    tween.Kill();
                }
                // The fade-out and the shrink run together for 0.2 s; over runs from the shrink's
                // OnKill.
                tween = bgImage.DOFade(0f, 0.2f);
                returnBtn.gameObject.SetActive(false);
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                root.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(over);   //动画           
            }
            else
            {
                // Without the animation, the panel goes back immediately.
                over();
            }
        }
    }

    void over()
    {
        gameSceneManager.instance.lastPanel(false);
    }
}
