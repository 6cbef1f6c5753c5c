/*
 * On enable, shows the assigned Image and/or SpriteRenderer, snaps it to startValue alpha, then
 * fades it to EndValue over time. onOpen is called when the fade tween is killed; with both
 * targets set it runs twice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class colorChange : baseGuizi
{
    public Image changeImage;
    public SpriteRenderer spr;
    public float time;
    public float startValue;
    public float EndValue;

    void OnEnable()
    {
        base.OnEnable();

        if (changeImage != null)
        {
            changeImage.transform.gameObject.SetActive(true);
            // A zero-duration DOFade applies the start alpha at once, so the fade always starts
            // from the same point.
            changeImage.DOFade(startValue, 0);
            changeImage.DOFade(EndValue, time).OnKill(() =>
        {
            onOpen();

        });

        }
        if (spr != null)
        {
            spr.transform.gameObject.SetActive(true);
            spr.DOFade(startValue, 0);
            spr.DOFade(EndValue, time).OnKill(() =>
        {
            onOpen();

        });

        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
