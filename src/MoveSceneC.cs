/*
 * Receives MoveScene messages and tweens its View/Content child to the given local x over one
 * second.
 */
using UnityEngine;
using DG.Tweening;

public class MoveSceneC : MonoBehaviour
{
    Transform content;

    // Start is called before the first frame update
    void Start()
    {
        content = transform.Find("View/Content");
    }

    public void MoveScene(float xpos) {
        content.DOLocalMoveX(xpos, 1);
    }
}
