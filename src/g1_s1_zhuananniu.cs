/*
 * Turns a knob 30 degrees per click and lights as many lamps under lightRoot as arr gives for the
 * current step; star1 counts the steps and wraps to 0 at 12, a full turn.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g1_s1_zhuananniu : baseGuizi
{
    private Transform btn1;

    private int star1;

    float jiaodu=30;
    private Transform lightRoot;

    int[] arr = { 0,7, 3, 2, 1, 0, 7, 5, 4, 2, 3, 6};
    void Start()
    {
        btn1 = transform.Find("1");
        lightRoot = transform.Find("lightRoot");

        NewEventInterface.AddOnEvent(btn1, Click);

        init();
    }
    void init()
    {
        if (btn1)
        {
            btn1.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    public void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        if (tr == btn1)
        {
            star1++;
            if (star1 * jiaodu >= 360 || star1 * jiaodu <= -360)
            {
                star1 = 0;
            }
            tr.DOLocalRotate(new Vector3(0, 0, star1 * jiaodu), 0.2f);
        }
        change();
        // Step 9 is 270 degrees; nine clicks from the start reach it and open the cabinet.
        if(star1==9)
        {
            onOpen();
        }
    }
    void change()
    {
        for (int i = 0; i < lightRoot.childCount; i++)
        {
            lightRoot.GetChild(i).gameObject.SetActive(false);
        }
        // arr holds values up to 7, so lightRoot needs at least seven children.
        for (int i = 0; i < arr[star1]; i++)
        {
            lightRoot.GetChild(i).gameObject.SetActive(true);
        }
    }

    void Update()
    {

    }
}
