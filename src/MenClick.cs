/*
 * Slides a door. openMen plays a sound, moves to end over time, holds there for 1.2×time by
 * tweening to the same spot, then returns to start. With time 1 the cycle takes 3.2 s. Start
 * stores this object in the static instance.
 */
using DG.Tweening;
using UnityEngine;

public class MenClick : MonoBehaviour
{
    public Vector2 start;
    public Vector2 end;
    public float time;
    public GameObject mask;
    public static MenClick instance;

    public void Start()
    {
        instance = this;
    }

    public void openMen()
    {
        audioManager.GetInstance().PlaySoundEffect("music/滑动门");

        transform.DOLocalMove(end, time).OnComplete(() =>
        {
            transform.DOLocalMove(end, time * 1.2f).OnComplete(() =>
            {
                transform.DOLocalMove(start, time).OnComplete(() =>
                {

                });
            });
        });
    }

}
