/*
 * Shows a banner the first time achievement chengjiuId is earned and saves PlayerPrefs state
 * "cj"+id as 1, which ChengjiuPanel later turns into 2 (seen). The banner slides in, then hides
 * after five seconds or on click, and onOpen runs once the hide tween is killed. If the state is
 * already 1 or 2, onOpen runs at once with no banner.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ChengjiuGet : baseGuizi
{
    public Transform click;

    public Transform top;
    public Transform down;

    public Text info;
    [Header("------------------------成就ID,ID列表在ChengjiuPanel脚本里--------------------------")]
    public int chengjiuId;

    float time = 5f;
    void Start()
    {
        EventInterface.AddOnEvent(click.gameObject, this.gameObject, "Click", "onClick");
    }

    private void OnEnable()
    {
        int state = PlayerPrefs.GetInt("cj" + chengjiuId, 0);

        if (state == 1 || state == 2)
        {
            onOpen();
            return;

        }
        else
        {
            PlayerPrefs.SetInt("cj" + chengjiuId, 1);
        }

        info.text = otherInfo.getInfo(599) + "  " + otherInfo.getInfo(600 + chengjiuId);

        top.DOLocalMoveY(275, 0.5f);
        down.DOLocalMoveY(-260, 0.5f);
        info.transform.parent.DOScale(1.2f, 0.5f);

        Invoke("HidePanel", time);
    }

    public void Click(GameObject go)
    {

        HidePanel();
    }

    public void HidePanel()
    {

        top.DOLocalMoveY(400, 0.5f);
        down.DOLocalMoveY(-400, 0.5f);
        // OnKill also fires when the scale tween completes, so onOpen runs after the 0.5 s exit.
        info.transform.parent.DOScale(0f, 0.5f).OnKill(() =>
        {
            onOpen();
        });
    }



}
