/*
 * Plays a one-shot move of tra on enable or click: out to end, a hold there for 1.2 times time,
 * back to start, then onOpen. isClick blocks overlapping runs.
 */
using UnityEngine;
using DG.Tweening;

public class QGXQ2 : baseGuizi
{
    public Transform tra;
    public Vector2 start;
    public Vector2 end;
    public float time;
    public bool isClick = true;
    private void OnEnable()
    {
        Click();
    }

    public void Click() {
        if (!isClick)
        {
            return;
        }
        isClick = false;
        tra.DOLocalMove(end, time).OnComplete(() => {
            tra.DOLocalMove(end, time*1.2f).OnComplete(() => {
                tra.DOLocalMove(start, time).OnComplete(() => {
                    isClick = true;
                    onOpen();
                });
            });
        });
    }
}
