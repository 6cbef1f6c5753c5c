/*
 * Shows each info text in infoIDList in turn: it fades in over inTime, holds, then fades out over
 * outTime. After the last text, onOpen is called.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class textShowEffect : baseGuizi
{

    private Text text;
    private Transform textTR;
    public int[] infoIDList;
    private int index;
    public float inTime;
    public float stalTime;
    public float outTime;
    void Start()
    {
        textTR = transform.Find("Text");
        textTR.DOScale(new Vector3(1.5f, 1.5f, 1.5f), inTime);
        text = textTR.GetComponent<Text>();
        text.DOFade(0, 0);
        showText();
    }

    void showText()
    {

        text.text = otherInfo.getInfo(infoIDList[index]);
        text.DOFade(1, inTime);
        // Example: inTime 0.5, stalTime 2 and outTime 0.5 give one text every 3 s. An empty
        // infoIDList throws on the first lookup.
        timerManager.GetInstance().addTimer(stalTime + inTime, delegate (int timerID, object userData) {
            text.DOFade(0, outTime).OnKill(() =>
            {

                index++;
                if (index == infoIDList.Length)
                {
                    onOpen();
                }
                else
                {
                    showText();
                }
            });
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
