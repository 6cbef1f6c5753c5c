/*
 * Rotation puzzle: each button in btn turns by the angle field on every click, star counts the
 * turns, and init applies the starting counts. A count whose total angle reaches a full turn in
 * either direction resets to 0. With 90 degrees, counts run 1, 2, 3, then 4 gives 360 and becomes
 * 0. When every star entry equals ans, success calls onOpen if GetCanOp allows and sets isOver,
 * which ignores later clicks.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class pic_ro_s11_9 : baseGuizi {
    public int btnCount;
    public List<Transform> btn;
    public List<int> star;
    public List<int> ans;
    bool isOver;
    public float 每次旋转的角度;
    void Start() {
        for( int i = 0; i < btn.Count; i++ ) {
            NewEventInterface.AddOnEvent( btn[ i ], Click );
        }

        init();
    }

    void init() {
        for( int i = 0; i < btn.Count; i++ ) {
            btn[ i ].transform.localRotation = Quaternion.Euler( 0, 0, star[ i ] * 每次旋转的角度 );
        }
    }

    public void Click( Transform tr ) {
        if( isOver ) {
            return;
        }

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for( int i = 0; i < btn.Count; i++ ) {
            if( tr == btn[ i ] ) {
                star[ i ]++;
                if( star[ i ] * 每次旋转的角度 >= 360 || star[ i ] * 每次旋转的角度 <= -360 ) {
                    star[ i ] = 0;
                }

                tr.DOLocalRotate( new Vector3( 0, 0, star[ i ] * 每次旋转的角度 ), 0.2f );
                break;
            }
        }

        check();
    }

    void check() {
        for( int i = 0; i < star.Count; i++ ) {
            if( star[ i ] != ans[ i ] ) {
                return;
            }
        }

        success();
    }

    void success() {
        if( GetCanOp() ) {
            onOpen();
            isOver = true;
        }
    }

    void Update() {}
}
