/*
 * At Start, when the selected object's name contains "L2_lianaiglzhi", loads "rj/" plus that name
 * plus a language suffix as a Sprite into the "image" child at native size, and hooks the "return"
 * child. Clicking return plays a sound, then destroys this panel on level 122 and calls lastPanel
 * on any other level.
 */
using UnityEngine;
using UnityEngine.UI;

public class zhi1OBJCC : MonoBehaviour
{
    /// <summary>
    /// 返回
    /// </summary>
    Transform btn_return;

    Transform image;
    // Use this for initialization
    void Start()
    {
        btn_return = transform.Find("return");
        image = transform.Find("image");

        show();
        EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");
    }

    public void show()
    {
        GameObject go = gameSceneManager.instance.GetSelectOBJ();

        if (go != null && go.name.Contains("L2_lianaiglzhi"))
        {
            string str;
            // Any Chinese variant uses "_c", Japanese uses "_r", and every other language uses
            // "_u"; in Japanese, "L2_lianaiglzhi1" loads "rj/L2_lianaiglzhi1_r".
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                    str = "_c";
                    break;
                case SystemLanguage.Japanese:
                    str = "_r";
                    break;
                default:
                    str = "_u";
                    break;
            }

            Sprite sprite = Resources.Load("rj/" + go.name + str, typeof(Sprite)) as Sprite;

            // When no sprite is found, the name is logged and the image keeps its current sprite.
            if (sprite == null)
            {
                print("没有找到资源" + go.name);
                return;
            }
            // Looked up again so that show also works when it is called before Start.
            image = transform.Find("image");
            image.GetComponent<Image>().sprite = sprite;

            image.GetComponent<Image>().SetNativeSize();
        }
    }

    public void Click(GameObject go)
    {
        if (go.transform == btn_return)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            if (GameManager.cur_level == 122)
            {
                Destroy(gameObject);
            }
            else
            {
                gameSceneManager.instance.lastPanel(false, false);
            }

        }
    }
}
