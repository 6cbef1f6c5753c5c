/*
 * On each enable, hides the object if a stored put-item state reports set; otherwise opens when
 * GetCanOp allows, and hides when it does not.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverScene1 : baseGuizi {
    // Use this for initialization
    void OnEnable() {
        base.OnEnable();
        if( SQLManager.GetInstance().GetPutItemState( "s1_zz1s1_guizi7_7", 2, 1 ) ) {
            gameObject.SetActive( false );
            return;
        }

        if( GetCanOp() ) {
            onOpen();
        }
        else {
            gameObject.SetActive( false );
        }
    }
}
