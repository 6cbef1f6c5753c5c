/*
 * On Start, tweens Content's local X to targetPos over two seconds; onOpen runs from the tween's
 * OnKill callback.
 */
using DG.Tweening;
using UnityEngine;

public class moveSceneContent : baseGuizi {
    public RectTransform Content;
    public float targetPos;

    void Start() {
        Content.DOLocalMoveX( targetPos, 2 ).OnKill( () => { onOpen(); } );
    }

    private void OnEnable() {
        base.OnEnable();
    }

    private void Awake() {
        base.Awake();
    }
}
