/*
 * Loads the items from the ItemData text asset into a singleton keyed by item name (the name of the
 * item's object and sprite). An item made by combining two others holds its recipe: the two names
 * in CombineItemIDs, in either order, and whether it is a new item. ItemCanCombine finds that item
 * for a pair, or gives null when no recipe joins them.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class ItemManager
{
    private static ItemManager instance;
    private Dictionary<string, GameItem> itemDic;

    private ItemManager()
    {
        itemDic = new Dictionary<string, GameItem>();
        string txt = Resources.Load<TextAsset>("Data/ItemData").text;
        List<GameItem> datalist = JsonConvert.DeserializeObject<List<GameItem>>(txt);
        foreach (var item in datalist)
        {
            itemDic.Add(item.Name, item);
        }
    }

    public static ItemManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ItemManager();
            }
            return instance;
        }
    }

    public GameItem GetItem(string id)
    {
        if (itemDic.ContainsKey(id))
        {
            return itemDic[id];
        }
        return null;
    }

    public CombineResult ItemCanCombine(string itemA, string itemB)
    {
        foreach (var item in itemDic.Values)
        {
            string[] IDs = item.CombineItemIDs.Split(',');
            if (IDs.Length == 2 && (IDs[0] == itemA && IDs[1] == itemB || IDs[0] == itemB && IDs[1] == itemA))
            {
                return new CombineResult { newItem = item.IsNewItem == "1", itemName = item.Name };
            }
        }
        return null;
    }

    public class GameItem
    {
        [JsonProperty]
        public string Name
        {
            private set;
            get;
        }

        [JsonProperty]
        public string Description
        {
            private set;
            get;
        }

        [JsonProperty]
        public string CombineItemIDs
        {
            private set;
            get;
        }

        [JsonProperty]
        public string IsNewItem
        {
            private set;
            get;
        }
    }

    public class CombineResult
    {
        public bool newItem;
        public string itemName;
    }
}
