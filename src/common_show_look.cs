/*
 * Pops up a close-up of the selected scene object, using the sprite item<level>/<name> when the
 * name contains "LookItem". The image scales in, and the return button appears only after that
 * tween ends. Pressing return scales the image out, then goes back to the previous panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class common_show_look : MonoBehaviour
{
    Transform btn_return;

    Transform image;

    bool isInit;
    /// <summary>
    /// The return button starts hidden and is shown again by the OnKill callback of the scale-in
    /// tween in OnEnable.
    /// </summary>
    void Start()
    {
        btn_return = transform.Find("return");
        btn_return.gameObject.SetActive(false);
        image = transform.Find("image");
        show();
        EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");
    }

    void OnEnable()
    {
        if (!isInit)
        {
            transform.GetComponent<Image>().DOFade(.7f, 0);

            // OnEnable runs before Start on first activation, so the children are looked up here
            // when Start has not yet cached them.
            if (image == null)
            {
                image = transform.Find("image");
                btn_return = transform.Find("return");
            }
            image.localScale = Vector3.zero;

        }
        image.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() =>
        {
            btn_return.gameObject.SetActive(true);

        });
    }
    public void show()
    {
        GameObject obj = gameSceneManager.instance.GetSelectOBJ();
        // Objects without LookItem in their name, or with no matching sprite, keep whatever image
        // the panel already shows.
        if (obj != null && obj.name.Contains("LookItem"))
        {
            string path = "item" + GameManager.cur_level + "/";
            Sprite sprite = Resources.Load(path + obj.name, typeof(Sprite)) as Sprite;
            if (sprite == null)
            {
                print("没有找到资源" + obj.name);
                return;
            }
            image = transform.Find("image");

            image.GetComponent<Image>().sprite = sprite;
            image.GetComponent<Image>().SetNativeSize();
        }

    }

    public void Click(GameObject go)
    {
        if (go.transform == btn_return)
        {
            // Hiding the button first prevents a second press while the image shrinks; over runs
            // when the shrink tween is killed.
            btn_return.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            image.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(over);

        }
    }

    void over()
    {
        gameSceneManager.instance.lastPanel(false, false);

    }
}
