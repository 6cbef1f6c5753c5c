/*
 * Loads the characters from the CharacterData text asset into a singleton keyed by string ID, for
 * the sentences and selections that name who speaks or is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class CharacterManager
{
    private static CharacterManager instance;
    private Dictionary<string, Character> characterDic;

    private CharacterManager()
    {
        characterDic = new Dictionary<string, Character>();
        string txt = Resources.Load<TextAsset>("Data/CharacterData").text;
        List<Character> datalist = JsonConvert.DeserializeObject<List<Character>>(txt);
        foreach (var item in datalist)
        {
            characterDic.Add(item.ID, item);
        }
    }

    public static CharacterManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CharacterManager();
            }
            return instance;
        }
    }

    public Character GetCharacter(string id)
    {
        if (characterDic.ContainsKey(id))
        {
            return characterDic[id];
        }
        return null;
    }

    public class Character
    {
        [JsonProperty]
        public string ID
        {
            private set;
            get;
        }
    }
}
