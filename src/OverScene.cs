/*
 * On enable, opens at once when GetCanOp allows it; otherwise deactivates itself.
 */
using UnityEngine;

public class OverScene : baseGuizi {


	// Use this for initialization
	void OnEnable () {
        base.OnEnable();
        if (GetCanOp())
        {
            onOpen();
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}
