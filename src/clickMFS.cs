 /*
  * Clicking the assigned target loads a panel prefab under the Canvas_ui/Root UI object.
  */
 using UnityEngine;

public class clickMFS : MonoBehaviour
{
    public Transform click;
	// Use this for initialization
	void Start ()
    {
        NewEventInterface.AddOnEvent(click, Click);
	}

    private void Click(Transform tr)
    {
        PanelManager.GetInstance().LoadOther("Prefabs/Anim/魔法书", GameObject.Find("Canvas_ui/Root").transform);
    }
}
