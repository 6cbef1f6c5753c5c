/*
 * Lets the player pick up one or more items in a close-up. Start gives empty arrays the length of
 * GetItemName and finds missing item and fly-in images by name ("item1", "itemGet1", ...). It
 * hides items SQLManager already marks as picked and registers Click on the rest, with the index
 * as the event argument. Click hides the item, gives it through gameSceneManager.getItem with its
 * use count, saves the picked state and can change the matching main-scene object. When no item is
 * still active it calls OtherCheck.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 道具拾取,自动拾取等特殊操作
/// </summary>
public class GetItem_op : baseGuizi
{
    #region 生命周期
    [Header("是否时buttonClick")]
    public bool IsButtonClick;
    [Header("道具名字")]
    public string[] GetItemName;
    [Header("道具拾取点击图")]
    public Transform[] items;
    [Header("道具飞背包图")]
    public Transform[] showItemGets;
    /// <summary>
    /// Set from GetItemName's length; it stays 0 when no names are given, and then the setup loop
    /// does not run.
    /// </summary>
    [Header("道具总数")]
    int itemCount;
    /// <summary>
    /// Appended to the item name for the save key and the scene path; name "k" with keyAdd "_b"
    /// gives "k_b".
    /// </summary>
    [Header("存储附加值，特殊物体，比如不同地方拾取同一个道具，时填写")]
    public string keyAdd = string.Empty;
    [Header("道具在场景中的根路径 样式getItemRoot/ 或 openGuiziRoot/1/")]
    public string itemPathInscene;
    [Header("拾取道具方式，是否是自动拾取")]
    public bool[] AotoGetItems;
    [Header("道具使用次数")]
    public int[] UseTimes;
    void Start()
    {
        if (GetItemName.Length == 0)
        {
            print("请设置道具名字");
        }
        else
        {
            itemCount = GetItemName.Length;
        }
        // Empty arrays become itemCount entries of null, 0 or false so the loop can index them. A
        // non-empty array must already hold at least itemCount entries.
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
            // A use count of 0 counts as 1.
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
                // The saved state is keyed by name plus keyAdd and LevelInGame; a picked item
                // stays hidden and gets no handler.
                if (SQLManager.GetInstance().GetGetItemState(GetItemName[i] + keyAdd, LevelInGame))
                {
                    items[i].gameObject.SetActive(false);
                }
                else
                {
                    if (IsButtonClick)  //需要点击
                    {
                        if (items[i].GetComponent<Button>() == null)    //每个简历按钮组件
                        {
                            items[i].gameObject.AddComponent<Button>();
                        }
                        // Index i is passed as the handler argument, and Click reads it back from
                        // obj[0].
                        NewEventInterface.AddOnEvent(items[i], Click, "ButtononClick", i);
                    }
                    else
                    {
                        NewEventInterface.AddOnEvent(items[i], Click, i);   //自动检测,正常点击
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

            // Auto-pick items still active are collected at once through Click; a missing item
            // is skipped.
            if (AotoGetItems[i])
            {
                if (items[i] && items[i].gameObject.activeSelf)
                {
                    Click(items[i], new object[] { i });
                }
            }
        }
    }
    #endregion
    void heid()
    {
        if (transform == null)
        {
            return;
        }
        OtherCheck();
    }

    void Click(Transform tr, object[] obj)
    {
        int index = (int)obj[0];
        items[index].gameObject.SetActive(false);
        gameSceneManager.instance.getItem(showItemGets[index], GetItemName[index], UseTimes[index]);
        SQLManager.GetInstance().ChangeGetItemState(GetItemName[index] + keyAdd, LevelInGame, true);
        check(GetItemName[index]);
        //删除主场景中对应物体
        if (itemPathInscene != string.Empty)
        {
            // The scene path is itemPathInscene + name + keyAdd, e.g. "getItemRoot/" + "k" gives
            // "getItemRoot/k".
            chengeSceneOBJState(itemPathInscene + GetItemName[index] + keyAdd, false);
        }
    }

    /// <summary>
    /// Returns on the first active item; heid runs only when every item is inactive or missing.
    /// An entry Start has not reached yet is looked up here first.
    /// </summary>
    void check(string itemName)
    {
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] == null)
            {
                items[i] = transform.Find("item" + (i + 1));
            }
            if (items[i] && items[i].gameObject.activeSelf)
            {
                return;
            }
        }
        heid();
    }
}
