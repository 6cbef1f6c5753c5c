/*
 * Each time the object is enabled, it opens when the count for ItemName is above zero. Otherwise
 * it hides itself and, if saveOpenInfoKey is set, stores a closed state for this level and scene.
 */
using UnityEngine;
//判断有没有道具;
public class checkHaveItem : baseGuizi {

    public string ItemName;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        base.OnEnable();
        if (SQLManager.GetInstance().GetItemCount(ItemName) > 0)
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
