using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ChangeOtherItemState : MonoBehaviour
{
    public string itemName;
    public int GameId;
    // Use this for initialization
    void Start()
    {
        SQLManager.GetInstance().ChangeGetItemState(itemName,GameId,true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
