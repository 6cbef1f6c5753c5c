/*
 * Clicking the assigned target loads a panel prefab under Canvas_ui/Root and asks its showCLPText
 * component, if present, to show the text for id.
 */
using UnityEngine;

public class clickCLP : MonoBehaviour
{
    public int id;
    public Transform click;
    // Use this for initialization
    void Start()
    {
        NewEventInterface.AddOnEvent(click, Click);
    }

    private void Click(Transform tr)
    {
        GameObject obj = (GameObject)PanelManager.GetInstance().LoadOther("Prefabs/Anim/陈列品调文字", GameObject.Find("Canvas_ui/Root").transform);
        // Prefabs without a showCLPText component are loaded but receive no id.
        if (obj.GetComponent<showCLPText>() != null)
        {
            obj.GetComponent<showCLPText>().showOverText(id);
        }
    }
}
