/*
 * Wires one child named return to Click, which plays the button sound and asks PanelManager to go
 * back to the previous panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class returnOnly : MonoBehaviour
{
    Transform return_btn;
    // Start is called before the first frame update
    void Start()
    {
        return_btn = transform.Find("return");
        NewEventInterface.AddOnEvent(return_btn, Click);
    }
    public void Click(Transform tr)
    {
        if (tr == return_btn)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            PanelManager.GetInstance().lastPanel(true, false);
        }


    }
}
