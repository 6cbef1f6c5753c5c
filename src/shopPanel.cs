/*
 * Builds a three-item shop popup. Awake finds the three purchase buttons and the close button
 * under root and pops root in with a scale tween. It registers all four buttons with
 * EventInterface to call onClick on this object by method name, then fills the price and detail
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class shopPanel : MonoBehaviour
{
    Transform btn1, btn2, btn3;
    Transform close_btn1, root;
    Text priceText1, priceText2,priceText3, detil1, detil2 ,detil3;
    string appl;
    bool isClick = false;
    // Use this for initialization
    void Awake()
    {
        btn1 = transform.Find("root/gold_btn");
        btn2 = transform.Find("root/meigui1");
        btn3 = transform.Find("root/meigui999");
        
       root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        priceText1 = btn1.Find("Text").GetComponent<Text>();
        priceText2 = btn2.Find("Text").GetComponent<Text>();
        priceText3 = btn3.Find("Text").GetComponent<Text>();
        detil1 = transform.Find("root/detil1").GetComponent<Text>();
        detil2 = transform.Find("root/detil2").GetComponent<Text>();
        detil3 = transform.Find("root/detil3").GetComponent<Text>();

        // The method name strings must match onClick below. Renaming the method without changing
        // these arguments would cut the buttons off from it.
        EventInterface.AddOnEvent(btn1.gameObject, gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(btn2.gameObject, gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(btn3.gameObject, gameObject, "onClick", "onClick");
        EventInterface.AddOnEvent(close_btn1.gameObject, gameObject, "onClick", "onClick");

        string l30Price = string.Empty;
        string m1Price = string.Empty;
        string m999Price = string.Empty;
        priceText1.text = m999Price;
        priceText2.text = l30Price;
        priceText3.text = m1Price;
        // Detail texts come from otherInfo entries 2, 3 and 4, one per item, in the order detil1
        // to detil3.
        detil1.text = otherInfo.getInfo(2);
        detil2.text = otherInfo.getInfo(3);
        detil3.text = otherInfo.getInfo(4);
    }
    public void onClick(GameObject go)
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
}
