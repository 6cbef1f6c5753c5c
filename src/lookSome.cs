/*
 * Matches pairs of buttons. Each btns entry owns the shows entry at the same index: child 0 scales
 * up to reveal it, and a child named sele marks the selection. Clicking a button selects it, and
 * clicking a different button with the same name next hides both buttons and keeps both shows at
 * full size. Once every button is hidden, onOpen runs if GetCanOp allows.
 */
using DG.Tweening;
using UnityEngine;

//多个按钮看某个物品
public class lookSome : baseGuizi {
    public Transform[] btns;
    public Transform[] shows;
    public Transform border;
    private Transform curBtn;

    private void Start() {
        for( int i = 0; i < btns.Length; i++ ) {
            NewEventInterface.AddOnEvent( btns[ i ], Click );
        }
    }

    /// <summary>
    /// Resets every show to hidden and every button to visible, so btns and shows must be the same
    /// length.
    /// </summary>
    void OnEnable() {
        for( int i = 0; i < btns.Length; i++ ) {
            shows[ i ].GetChild( 0 ).localScale = Vector3.zero;
            shows[ i ].GetChild( 1 ).gameObject.SetActive( false );
            btns[ i ].gameObject.SetActive( true );
            curBtn = null;
        }
    }

    /// <summary>
    /// Position of tr in trs, or -1 when absent. Callers index shows with it directly, so every
    /// clicked button must be in btns.
    /// </summary>
    int GetIndex( Transform tr, Transform[] trs ) {
        for( int i = 0; i < trs.Length; i++ ) {
            if( trs[ i ] == tr ) {
                return i;
            }
        }

        return -1;
    }

    void showSele() {
        if( curBtn == null ) {
            return;
        }

        Transform show = shows[ GetIndex( curBtn, btns ) ];
        show.transform.Find( "sele" ).gameObject.SetActive( true );
    }

    void heidSele( Transform tr ) {
        Transform show = shows[ GetIndex( tr, btns ) ];
        show.Find( "sele" ).gameObject.SetActive( false );
    }

    void Click( Transform btn ) {
        Transform show = shows[ GetIndex( btn, btns ) ];
        // Child 0 starts from zero scale so that the DOScale below grows it from nothing.
        show.GetChild( 0 ).GetComponent<RectTransform>().localScale = new Vector3( 0, 0, 0 );
        // A match needs equal names on different transforms. Clicking the selected button again
        // falls to the else branch and simply reselects it.
        if( curBtn != null && btn.name == curBtn.name && btn != curBtn ) {
            show.GetChild( 0 ).GetComponent<RectTransform>().localScale = Vector3.one;
            shows[ GetIndex( curBtn, btns ) ].GetChild( 0 ).GetComponent<RectTransform>().localScale = Vector3.one;
            Debug.Log( "curBtn:  " + curBtn.name );

            btn.gameObject.SetActive( false );
            curBtn.gameObject.SetActive( false );
            heidSele( curBtn );
            curBtn = null;
        }
        else {
            if( curBtn != null ) {
                heidSele( curBtn );
                shows[ GetIndex( curBtn, btns ) ].GetChild( 0 ).DOScale( 0, 0.2f );
            }

            curBtn = btn;
            showSele();
            shows[ GetIndex( curBtn, btns ) ].GetChild( 0 ).DOScale( 1, 0.2f );
        }

        Check();
    }


    // Update is called once per frame
    void Update() {}

    /// <summary>
    /// Solved only when no button is active, which happens after every pair has been matched.
    /// </summary>
    void Check() {
        bool isOk = true;
        for( int i = 0; i < btns.Length; i++ ) {
            if( btns[ i ].gameObject.activeSelf ) {
                isOk = false;
            }
        }

        if( isOk && GetCanOp() ) {
            onOpen();
        }
    }
}
