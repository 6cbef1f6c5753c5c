/*
 * Each time the object is enabled, it opens only when the count for ItemName is below one.
 * Otherwise it hides itself and, if the key is set, stores a closed state.
 */
using UnityEngine;
//判断有没有同样道具;
public class checkItem : baseGuizi {

    public string ItemName;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        base.OnEnable();
        if (SQLManager.GetInstance().GetItemCount(ItemName) < 1)
        {
            onOpen();
        }
        else
        {
            gameObject.SetActive(false);
            if (saveOpenInfoKey != "")
            {
                SQLManager.GetInstance().ChangeOPState(saveOpenInfoKey, LevelInGame, sceneInGame, false);
            }

        }
    }
    void Awake()
    {
        base.Awake();
    }
}
