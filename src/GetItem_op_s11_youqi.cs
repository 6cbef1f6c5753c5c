/*
 * Picks up a set of configured items in a scene and sends each to the backpack. Start lines up the
 * parallel per-item arrays, finding missing transforms under children named "itemN" and
 * "itemGetN". It hides items already recorded as picked for this level and hooks a click handler
 * to the rest. Click hides the item and passes its fly-to-backpack image, name and use count to
 * gameSceneManager. It then saves the picked state and calls onOpen. Auto-pick items run Click
 * straight away, and again each time the object is re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItem_op_s11_youqi : baseGuizi
{
    [Header("是否时buttonClick")]
    public bool IsButtonClick;
    [Header("道具名字")]
    public string[] GetItemName;
    [Header("道具拾取点击图")]
    public Transform[] items;
    [Header("道具飞背包图")]
    public Transform[] showItemGets;

    [Header("道具总数")]
    private int itemCount;

    [Header("道具在场景中的根路径 样式getItemRoot/ 或 openGuiziRoot/1/")]
    public string itemPathInscene;

    [Header("拾取道具方式，是否是自动拾取")]
    public bool[] AotoGetItems;
    [Header("道具使用次数")]
    public int[] UseTimes;

    [Header("存储附加值，特殊物体，比如不同地方拾取同一个道具，时填写")]
    public string keyAdd = string.Empty;

    /// <summary>
    /// Set once Start's loop has run, so OnEnable can tell that the arrays are ready.
    /// </summary>
    private bool isInit;
	
	// Use this for initialization
	void Start ()
    {
        if (GetItemName.Length == 0)
        {
            print("请设置道具名字");
        }
        else
        {
            itemCount = GetItemName.Length;
        }
        // An empty inspector array is replaced by one of itemCount default slots, so every later
        // index i is in range.
        if (items.Length == 0)
        {
            items = new Transform[itemCount];
        }
        if (showItemGets.Length == 0)
        {
            showItemGets = new Transform[itemCount];
        }
        if (UseTimes.Length == 0)
        {
            UseTimes = new int[itemCount];
        }
        if (AotoGetItems.Length == 0)
        {
            AotoGetItems = new bool[itemCount];
        }
        for (int i = 0; i < itemCount; i++)
        {
            // A use count of 0 is read as unset and becomes 1.
            if (UseTimes[i] == 0)
            {
                UseTimes[i] = 1;
            }
            if (items[i] == null)
            {
                items[i] = transform.Find("item" + (i + 1));
            }
            if (items[i])
            {
                // Items already picked in this level start hidden and get no click handler.
                if (SQLManager.GetInstance().GetGetItemState(GetItemName[i] + keyAdd, LevelInGame))
                {
                    items[i].gameObject.SetActive(false);
                }
                else
                {
                    // In button mode the item needs a Button component before the handler is
                    // attached, so one is added when missing.
                    if (IsButtonClick)
                    {
                        if (items[i].GetComponent<Button>() == null)
                        {
                            items[i].gameObject.AddComponent<Button>();
                        }
                        NewEventInterface.AddOnEvent(items[i], Click, "ButtononClick", new object[] { i });
                    }
                    else
                    {
                        NewEventInterface.AddOnEvent(items[i], Click, new object[] { i });
                    }
                }
            }
            else
            {
                print("请添加--items" + (i + 1));
            }
            if (showItemGets[i] == null)
            {
                showItemGets[i] = transform.Find("itemGet" + (i + 1));
            }
            if (showItemGets[i])
            {
                Util.SetActive(showItemGets[i], false);
            }
            else
            {
                print("请添加--showItemGets" + (i + 1));
            }
            if (GetItemName[i] == string.Empty)
            {
                print("第" + i + "个道具名字没有设置");
            }
            // Auto-pick items that are still shown are collected at once, with no player click.
            if (AotoGetItems[i] && items[i].gameObject.activeSelf)
            {
                Click(items[i], new object[] { i });
            }
            isInit = true;
        }
	}

    void OnEnable()
    {
        // Unity calls OnEnable before Start on first activation, so the loop waits for isInit and
        // only handles later re-enables.
        base.OnEnable();
        if (!isInit)
        {
            return;
        }
        for (int i = 0; i < itemCount; i++)
        {
            if (AotoGetItems[i] && items[i].gameObject.activeSelf)
            {
                Click(items[i], new object[] { i });
            }
        }
    }
    void Click(Transform tr, object[] obj)
    {
        // The item's index arrives as the single boxed int registered with the handler.
        int index = (int)obj[0];
        items[index].gameObject.SetActive(false);
        //把道具拾取动画从道具拾取点展示到背包点
        gameSceneManager.instance.getItem(showItemGets[index], GetItemName[index], UseTimes[index]);
        //更改道具获取数据
        SQLManager.GetInstance().ChangeGetItemState(GetItemName[index] + keyAdd, LevelInGame, true);
        //调用完成函数
        onOpen();
        // When a scene root path is set, the matching scene object at root + name + keyAdd is
        // switched off as well.
        if (itemPathInscene != string.Empty)
        {
            chengeSceneOBJState(itemPathInscene + GetItemName[index] + keyAdd, false);
        }
    }
}
