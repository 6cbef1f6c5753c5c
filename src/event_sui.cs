/*
 * Collects pieces into a frame and trades them for an item. show checks the object
 * gameSceneManager reports as selected: if its name contains ContainsName, the root child with
 * exactly that name is shown. check then returns until every root child is active. Once all are,
 * it uses up items ContainsName1 to ContainsNameN, hides root, grants GetItemName from the "key"
 * child, opens and goes back a panel.
 */
using UnityEngine;
/// <summary>
/// 事件 碎
/// </summary>
public class event_sui : baseGuizi {
    Transform btn_return;            //返回按钮
    bool isOver;
    public string ContainsName;
    public string GetItemName;
    public int useItemCount;
    Transform openRoot;
    void Start()
    {
        btn_return = transform.Find("return11");
        NewEventInterface.AddOnEvent(btn_return, Click11);
        show();
    }

    public void show()
    {
        GameObject selectObj = gameSceneManager.instance.GetSelectOBJ();
        if (selectObj != null)
        {
            if (selectObj.name.Contains(ContainsName))
            {
                // The root child must be named exactly like the selected object, or Find returns
                // null here.
                transform.Find("root/" + selectObj.name).gameObject.SetActive(true);
            }
        }
        check();
    }

    void check()
    {
        Transform root = transform.Find("root");
        for (int i = 0; i < root.childCount; i++)
        {
            if (!root.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        // Item names are ContainsName plus 1 to useItemCount; with "p" and 3 this uses "p1", "p2"
        // and "p3".
        for (int i = 1; i <= useItemCount; i++)
        {
            gameSceneManager.instance.useItem(ContainsName+i, true);
        }
        transform.Find("root/").gameObject.SetActive(false);
        gameSceneManager.instance.getItem(transform.Find("key"), GetItemName, 1);
        isOver = true;
        onOpen();
        gameSceneManager.instance.lastPanel();
    }


    public void Click11(Transform tr)
    {
        if (tr == btn_return)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            gameSceneManager.instance.lastPanel();
        }
    }
}
