/*
 * Shows an item's name, description and picture, and tries to combine it with the item placed in
 * CombineItem's sprite. If ItemManager finds no recipe, the panel shakes and flashes an error. A
 * recipe for a new item records a checkpoint, posts a talk message and closes the panel. Any other
 * recipe shows both source names and the result for two seconds, then shows the effect and reloads
 * the item's info.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LitJson;

public class common_show_zhi : MonoBehaviour
{
    private bool acting;

    /// <summary>
    /// While true, the return button stops receiving raycasts, so the panel cannot be closed during
    /// the error animation.
    /// </summary>
    private bool Acting
    {
        get { return acting; }
        set
        {
            btn_return.GetComponent<Image>().raycastTarget = !value;
            acting = value;
        }
    }

    public Text Name;
    public Text Description;
    public Transform btn_return;
    public Transform MainImage;
    public Transform Panel;
    public Transform CombineItem;
    public Transform Error;
    public Transform GetDisjoinItem;
    public Transform CombineItem1;
    public Transform CombineItem2;
    public Transform CombineEffect;

    public Transform NewItem;
    public Transform NewItemGet;
    bool isInit;
    #region 合成相关

    private ItemManager.GameItem selectedItem;

    #endregion


    void Start()
    {
        btn_return.gameObject.SetActive(false);
        show();
        EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");
    }

    /// <summary>
    /// Each open restores full CanvasGroup alpha and the 0.7 backdrop alpha, then scales the panel
    /// up from zero. The return button is revealed only when that scale tween is killed.
    /// </summary>
    void OnEnable()
    {
        btn_return.GetComponent<Image>().raycastTarget = true;
        Panel.GetComponent<CanvasGroup>().DOFade(1, 0);
        Panel.GetComponent<Image>().DOFade(.7f, 0);

        Panel.localScale = Vector3.zero;
        Panel.GetComponent<Image>().DOFade(.7f, 0);
        Panel.DOScale(Vector3.one, GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() =>
        {
            btn_return.gameObject.SetActive(true);
        });
    }

    public void show()
    {
        string zhiName = null;
        // When no object is selected, reading .name throws and the name is taken from the sprite
        // already shown in MainImage.
        try
        {
            zhiName = gameSceneManager.instance.GetSelectOBJ().name;
        }
        catch (System.Exception)
        {
            zhiName = MainImage.GetComponent<Image>().sprite.name;
        }
        if (zhiName != null)
        {
            string path = "item" + GameManager.cur_level + "/";
            Sprite sprite = Resources.Load(path + zhiName, typeof(Sprite)) as Sprite;
            // A sprite missing from the current level's folder is looked up in item1. At level 3,
            // "item3/key" is tried before "item1/key".
            if (sprite == null)
            {
                path = "item" + 1 + "/";
                sprite = Resources.Load(path + zhiName, typeof(Sprite)) as Sprite;
            }
            // With no sprite found in either folder, the name, description and image are left as
            // they were.
            if (sprite == null)
            {
                print("没有找到资源" + zhiName);
                return;
            }
            selectedItem = ItemManager.Instance.GetItem(zhiName);
            Name.text = selectedItem.Name;
            Description.text = selectedItem.Description;
            MainImage.GetComponent<Image>().sprite = sprite;
            MainImage.GetComponent<Image>().SetNativeSize();
        }

    }
    /// <summary>
    /// Clearing the sprite on close makes the next opening start with no combine candidate, which
    /// the Combine case treats as nothing to do.
    /// </summary>
    private void OnDisable()
    {
        CombineItem.GetComponent<Image>().sprite = null;
        CombineItem.gameObject.SetActive(false);
    }

    public async void Click(GameObject go)
    {
        switch (go.name)
        {
            case "Btn_Close":
                break;
            case "Btn_Combine":
                break;
            // Clicks are ignored while the error animation runs or while no candidate item is set.
            case "Combine":
                if (Acting) return;
                var currentItem = CombineItem.GetComponent<Image>().sprite;
                if (currentItem == null) return;
                var currentName = currentItem.name;
                var combine = ItemManager.Instance.ItemCanCombine(currentName, selectedItem.Name);
                if (combine == null)
                {
                    // Error!
                    ShowError();
                }
                else
                {
                    
                    // The sibling right after this panel is taken as the mask; it is activated,
                    // and destroyed by both success branches, only when named main_mask.
                    Transform mainmask = transform.parent.GetChild(transform.GetSiblingIndex() + 1);
                    if (mainmask.name == "main_mask")
                    {
                        mainmask.gameObject.SetActive(true);
                    }
                    TalkManager.Talk talk = new TalkManager.Talk();
                    if (combine.newItem)
                    {
                        DGManager.Instance.AddCheckPoint(combine.itemName);
                        // Waits 500 before the expectation talk is posted and the panel shrinks;
                        // over then returns to the previous panel.
                        MonoEvent.Instance.delayDoSomething(500, () =>
                        {
                            talk = TalkManager.Instance.GetTalk("expectation");
                            UIEventSystem.Instance.MsgEvent(UIEventSystem.EventType.Player, talk.ID, talk.StartSentence.Text);
 
                            btn_return.gameObject.SetActive(false);
                            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                            Panel.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InOutQuint).OnKill(over);

                            if (mainmask.name == "main_mask") Destroy(mainmask.gameObject);
                        });

                        return;
                    }
                    else
                    {
                        ItemManager.GameItem selectC1 = ItemManager.Instance.GetItem(selectedItem.Name);
                        ItemManager.GameItem selectC2 = ItemManager.Instance.GetItem(currentName);
                        Debug.Log("selectC1:" + selectC1.Name + selectC1.Description + "    selectC2:" + selectC2.Name + selectC2.Description);

                        GetDisjoinItem.Find("Lable_Down_L").GetComponent<Text>().text = "『" + selectC1.Name + "』";
                        GetDisjoinItem.Find("Lable_Down_R").GetComponent<Text>().text = "『" + selectC2.Name + "』";
                        // The result image is loaded from the current level's item folder under
                        // the combined item's name.
                        GetDisjoinItem.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("item" + GameManager.cur_level + "/" + combine.itemName);

                        GetDisjoinItem.gameObject.SetActive(true);
                        GetDisjoinItem.GetComponent<DOTweenAnimation>().DOPlay();

                        // Keeps the result shown for 2000 ms before the effect appears and show
                        // reloads the item's info.
                        await System.Threading.Tasks.Task.Delay(2000);


                        string oldItemName = selectedItem.Name;
                        string newItemName = combine.itemName;

                        Sprite combineSprite = Resources.Load<Sprite>("item" + GameManager.cur_level + "/" + combine.itemName);
                        CombineEffect.GetComponent<Image>().sprite = combineSprite;
                        CombineEffect.gameObject.SetActive(true);

                        show();
                        if (mainmask.name == "main_mask") Destroy(mainmask.gameObject);
                    }
                }

                break;
            case "Btn_Close_Combine":
                break;
        }
    }

    /// <summary>
    /// Runs about one second with Acting set. The panel is nudged 3 units right and its
    /// DOTweenAnimation plays for 300 ms. The error then fades out over 0.7 s while the panel snaps
    /// back to its local origin, so the panel must rest at local zero.
    /// </summary>
    private async void ShowError()
    {
        Acting = true;
        Error.gameObject.SetActive(true);
        Error.GetComponent<Image>().DOFade(1, 0);
        Error.GetChild(0).GetComponent<Text>().DOFade(1, 0);

        Panel.transform.localPosition += new Vector3(3, 0, 0);
        Panel.GetComponent<DOTweenAnimation>().DOPlay();
        await System.Threading.Tasks.Task.Delay(300);
        Panel.GetComponent<DOTweenAnimation>().DOPause();

        Error.GetComponent<Image>().DOFade(0f, 0.7f);
        Error.GetChild(0).GetComponent<Text>().DOFade(0, 0.7f);
        Panel.transform.localPosition = Vector3.zero;
        await System.Threading.Tasks.Task.Delay(700);
        Error.gameObject.SetActive(false);
        Acting = false;
    }

    /// <summary>
    /// Called when the closing scale tween is killed, to return to the previous panel.
    /// </summary>
    void over()
    {
        gameSceneManager.instance.lastPanel(false, false);
    }
}
