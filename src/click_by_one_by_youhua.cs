using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class click_by_one_by_youhua : baseGuizi
{
    private string nextNumb;
    private int index;
    public string Answerstr;
    private string[] st;

    private bool isOver;
    private Transform click_btn;
    private Transform itemRoot;
    private Transform itemShowRoot;
    private Transform itemC;

    [Header("使用道具的名字")]
    public string[] useItems;

    private bool canUse = true;
    ArrayList useList = new ArrayList();

    void Start()
    {
        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }

        click_btn = transform.Find("click");
        itemRoot = transform.Find("itemRoot");
        itemC = transform.Find("itemC");
        if (itemC == null)
        {
            itemC = transform;
        }
        itemShowRoot = transform.Find("itemShowRoot");
        NewEventInterface.AddOnEvent(click_btn, Click);
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
        }
    }

    string GetIndex(string itemName)
    {
        if (itemName == "g1_s11_knp_baise")
        {
            return "1";
        }
        if (itemName == "g1_s11_knp_chengse")
        {
            return "2";
        }
        if (itemName == "g1_s11_knp_hongse")
        {
            return "3";
        }
        if (itemName == "g1_s11_knp_huangse")
        {
            return "4";
        }
        if (itemName == "g1_s11_knp_lvse")
        {
            return "5";
        }
        return string.Empty;
    }

    public void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        if (!canUse)
        {
            return;
        }
        canUse = false;
        timerManager.GetInstance().addTimer(2f, (int timerID, System.Object userData) =>
        {
            canUse = true;
        });
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        GameObject obj = gameSceneManager.instance.GetSelectOBJ();
        if (obj != null && useList.Contains(obj.name))
        {
            string name = obj.name;
            gameSceneManager.instance.getItem(null, "g1_s11_knnp", 1);
            Transform tras = obj.transform.Find("daoju");
            Transform go = Instantiate(tras, tras.position, tras.rotation, tras.parent);
            go.SetParent(uiManager.instance.transform, true);
            go.DOMove(click_btn.position, 0.5f).OnKill(() =>
            {
                gameSceneManager.instance.useItem(obj.name, true);
                DestroyObject(go.gameObject);
                show1(name);
            });
            if (check(GetIndex(name)))
            {
                return;
            }
            index = 0;
        }
    }

    private void show1(string itemName)
    {
        Transform go = itemShowRoot.Find(itemName);
        Transform go1 = itemRoot.Find(itemName);
        Transform go2 = Instantiate(go, transform.position, transform.rotation, transform);
        Transform go3 = Instantiate(go1, transform.position, transform.rotation, transform);
        go3.SetParent(itemC, false);
        go2.SetParent(itemC, false);
        go3.localPosition = go1.localPosition;
        go2.localPosition = go.localPosition;
        go2.gameObject.SetActive(true);
        go3.gameObject.SetActive(true);
        Image img = go2.GetComponent<Image>();
        Image img1 = go3.GetComponent<Image>();
        img1.DOFade(0, 0);
        img1.DOFade(1, 1);
        img.DOFade(0, 1).OnKill(() =>
        {
            Object.Destroy(go2.gameObject);
        });
    }
    private bool check(string numb)
    {
        if (int.Parse(st[index]) == int.Parse(numb))
        {
            if (index == st.Length - 1)
            {
                print(11);
                Debug.Log(GetCanOp());
                if (GetCanOp())
                {
                    timerManager.GetInstance().addTimer(1, (int timerID, System.Object userData) =>
                    {
                        onOpen();
                    });
                    isOver = true;
                    return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                index++;
                return true;
            }
        }
        else
        {
            return false;
        }
    }
}
