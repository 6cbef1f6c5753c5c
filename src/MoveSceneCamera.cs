/*
 * On enable, if allowed, tweens startGo to endGo's position; onOpen runs whenever that tween is
 * killed, including on completion.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 移动相机到某个位置
/// </summary>
public class MoveSceneCamera : baseGuizi
{

    public Transform startGo;
    public Transform endGo;
    public float time;

    private void OnEnable()
    {
        if (GetCanOp()) {
            startGo.DOMove(endGo.position, time).OnKill(onOpen);
        }
    }
}
