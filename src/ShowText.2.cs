/*
 * The label that names the item selected in the item bar; uiManager.selectItem passes the item's
 * name to the last ShowText to wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowText : MonoBehaviour
{
    public static ShowText instance;

    void Awake()
    {
        instance = this;
    }

    public void showText(string itemName)
    {
        GetComponent<Text>().text = itemName;
    }
}
