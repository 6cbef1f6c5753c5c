/*
 * Wires children "1" and "2" to one handler that loads a matching debug prefab under
 * Canvas_ui/Root.
 */
using UnityEngine;

public class dbugPanel : MonoBehaviour {

	private Transform btn1;
	private Transform btn2;

	// Use this for initialization
	void Start () {
		btn1 = transform.Find("1");
		btn2 = transform.Find("2");
		NewEventInterface.AddOnEvent(btn1,Click);
		NewEventInterface.AddOnEvent(btn2,Click);
	}

	private void Click(Transform tr)
	{
        // Both buttons share this handler, so the sender picks the prefab; any other transform
        // loads nothing.
        if (tr == btn1)
        {
		PanelManager.GetInstance().LoadOther("Prefabs/DBug_load",GameObject.Find("Canvas_ui/Root").transform);
        }
        else if (tr == btn2)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/DBug_getitem", GameObject.Find("Canvas_ui/Root").transform);
        }
	}
}
