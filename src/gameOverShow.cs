/*
 * Builds the ending screen. For each of seven pages that showXiongShou reports as done, the child
 * of player named with that number is shown and its image fades in. Pages that aren't done keep
 * whatever state the scene gave them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class gameOverShow : MonoBehaviour
{
    Transform root;
    Transform mask;

    void Start()
    {
        root = transform.Find("player");

        //游戏内容    范围 1--7
        if (showXiongShou.page1IsOK())
        {
            // 1 + "" looks up a child named "1"; the same number-to-name pattern repeats for pages
            // 2 to 7, so the children must be named exactly 1 to 7.
            Transform tr = root.Find(1 + "");
            tr.gameObject.SetActive(true);
            // A zero-length DOFade sets alpha to 0 at once, so the six-second fade always starts
            // from fully transparent.
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }
        if (showXiongShou.page2IsOK())
        {
            Transform tr = root.Find(2 + "");
            tr.gameObject.SetActive(true);
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }

        if (showXiongShou.page3IsOK())
        {
            Transform tr = root.Find(3 + "");
            tr.gameObject.SetActive(true);
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }


        if (showXiongShou.page4IsOK())
        {
            Transform tr = root.Find(4 + "");
            tr.gameObject.SetActive(true);
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }

        if (showXiongShou.page5IsOK())
        {
            Transform tr = root.Find(5 + "");
            tr.gameObject.SetActive(true);
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }

        if (showXiongShou.page6IsOK())
        {
            Transform tr = root.Find(6 + "");
            tr.gameObject.SetActive(true);
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }

        if (showXiongShou.page7IsOK())
        {
            Transform tr = root.Find(7 + "");
            tr.gameObject.SetActive(true);
            tr.GetComponent<Image>().DOFade(0, 0);
            tr.GetComponent<Image>().DOFade(1, 6);
        }
    }

    void Update()
    {

    }
}
