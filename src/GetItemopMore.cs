/*
 * Handles several pickable items, where item i is child "item"+(i+1) with fly image
 * "itemGet"+(i+1) unless set in the inspector. Start hides items whose picked state (name plus
 * keyAdd, per LevelInGame) is already saved, wires clicks for the rest and auto-picks flagged
 * ones. Picking grants the item through gameSceneManager, saves the state and can hide a scene
 * object. Once no item is left visible, OtherCheck runs.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 多个道具拾取
/// </summary>
public class GetItemopMore : baseGuizi
{

    [Header("是否时buttonClick")]
    public bool IsButtonClick = false;
    [Header("道具名字,只会获得其中之一")]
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
    // Start is called before the first frame update
    void Start()
    {
        // With no names, itemCount stays 0 and every loop below does nothing.
        if (GetItemName.Length == 0)
        {
            print("请设置道具名字");
        }
        else
        {
            itemCount = GetItemName.Length;

        }
        // Empty arrays are replaced by itemCount defaults. A filled inspector array must hold at
        // least itemCount entries, since each is indexed up to itemCount-1.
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
            // A use count of 0 counts as unset and becomes 1.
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

                if (SQLManager.GetInstance().GetGetItemState(GetItemName[i] + keyAdd, LevelInGame))
                {
                    items[i].gameObject.SetActive(false);
                }
                else
                {
                    // Button mode adds a Button if one is missing and listens for its click;
                    // otherwise the generic click event is used. Both pass i, so Click knows which
                    // item was hit.
                    if (IsButtonClick)
                    {
                        if (items[i].GetComponent<UnityEngine.UI.Button>() == null)
                        {
                            items[i].gameObject.AddComponent<UnityEngine.UI.Button>();
                        }
                        NewEventInterface.AddOnEvent(items[i], Click, "ButtononClick", i);

                    }
                    else
                    {
                        NewEventInterface.AddOnEvent(items[i], Click, i);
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
                Util.SetActive(showItemGets[i], false);
            else
                print("请添加--showItemGets" + (i + 1));

            if (GetItemName[i] == string.Empty)
            {
                print("第" + i + "个道具名字没有设置");
            }



            // Auto-pick applies only to items still visible, so an item already picked in a saved
            // game is not granted again.
            if (AotoGetItems[i] && items[i] && items[i].gameObject.activeSelf)
            {
                Click(items[i], i);
            }
        }

        // Grants at most one item here: the first still-visible item the inventory holds fewer
        // than one of. It then calls onOpen and stops. Items hidden by the auto-pick above are
        // skipped.
        for (int i = 0; i < itemCount; i++)
        {
            if (items[i] && items[i].gameObject.activeSelf && SQLManager.GetInstance().GetItemCount(GetItemName[i]) < 1)
            {
                print(SQLManager.GetInstance().GetItemCount(GetItemName[i]));
                items[i].gameObject.SetActive(false);

                gameSceneManager.instance.getItem(showItemGets[i], GetItemName[i], UseTimes[i]);
                SQLManager.GetInstance().ChangeGetItemState(GetItemName[i] + keyAdd, LevelInGame, true);
                if (itemPathInscene != string.Empty)
                {
                    chengeSceneOBJState(itemPathInscene + GetItemName[i] + keyAdd, false);
                }
                onOpen();
                return;
            }
        }
    }





    void heid()
    {
        // transform == null uses Unity's destroyed-object check, so OtherCheck is skipped once
        // this object is gone.
        if (transform == null)
        {

            return;
        }
        OtherCheck();

    }

    void Click(Transform tr, params object[] obj)
    {
        // obj[0] is the index i registered in Start.
        int index = (int)obj[0];


        items[index].gameObject.SetActive(false);
        gameSceneManager.instance.getItem(showItemGets[index], GetItemName[index], UseTimes[index]);
        SQLManager.GetInstance().ChangeGetItemState(GetItemName[index] + keyAdd, LevelInGame, true);
        check(GetItemName[index]);

        if (itemPathInscene != string.Empty)
        {
            chengeSceneOBJState(itemPathInscene + GetItemName[index] + keyAdd, false);
        }
    }

    void check(string itemName)
    {
        // Returns as soon as any item is still visible, looking up unset slots by child name. heid
        // runs only when all items are hidden.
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
