/*
 * On each enable, shows child "2" and hides "1" if useItemName has a saved placed state for this
 * level and scene, and does the reverse otherwise; an empty name leaves both as they are.
 */
using UnityEngine;

public class g1_initpage4 : baseGuizi
{
    public string useItemName;
    void OnEnable()
    {
        if (useItemName==string.Empty)
        {
            return;
        }
        if (SQLManager.GetInstance().GetPutItemState(useItemName,LevelInGame,sceneInGame))
        {
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("1").gameObject.SetActive(true);
            transform.Find("2").gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
