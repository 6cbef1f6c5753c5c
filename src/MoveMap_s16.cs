/*
 * Remembers a content panel's horizontal scroll under the one PlayerPrefs key s16Position and
 * moves up to two layers along with it. The saved x is applied in Start and written again on
 * destroy. A saved or starting value of 0 counts as none, so the content is left in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveMap_s16 : MonoBehaviour
{
    public RectTransform Content;


    public Transform store1;
    public Transform store2;
    public Transform store3;
    public Transform store4;
    public Transform store5;
    public Transform store6;

    public float layer1_width;
    public float layer2_width;
    public float layer3_width;
    public float layer4_width;
    public float layer5_width;
    public float layer6_width;

    private float NowPos;

    public float startPosX;
    void Start()
    {
        float value = PlayerPrefs.GetFloat("s16Position", 0);
        if (value != 0)
        {
            startPosX = value;
        }

        if (startPosX != 0)
        {
            Content.localPosition = new Vector3(startPosX, Content.localPosition.y, Content.localPosition.z);
            OnValueChange();
        }
    }

    //改变图片
    public void OnValueChange()
    {
        NowPos = Content.localPosition.x;
        // store1 has no null check, so it must be assigned.
        store1.localPosition = new Vector3(layer1_width + NowPos, store1.localPosition.y, store1.localPosition.z);
        if (store2 != null)
        {
            // store2 is optional and moves at double rate: with layer2_width 50 and content at
            // -100 it lands at -100, while store1 with layer1_width 50 lands at -50.
            store2.localPosition = new Vector3((layer2_width + NowPos) * 2, store2.localPosition.y, store2.localPosition.z);
        }
    }
    private void OnDestroy()
    {
        PlayerPrefs.SetFloat("s16Position", Content.localPosition.x);
    }
    void Update()
    {
    }
}
