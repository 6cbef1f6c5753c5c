/*
 * Saves and restores a panel's scroll x under the PlayerPrefs key s6Position, and shifts one or
 * two layers to follow it. The value is read in Start and written in OnDestroy. A value of 0 is
 * treated as unset, so the scene's own position stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveMap_s6 : MonoBehaviour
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
        float value = PlayerPrefs.GetFloat("s6Position", 0);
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
        // store1 is moved unconditionally, so it has to be assigned.
        store1.localPosition = new Vector3(layer1_width + NowPos, store1.localPosition.y, store1.localPosition.z);
        if (store2 != null)
        {
            // Only store2 is optional; it takes twice the sum of its width and the scroll:
            // layer2_width 0 with content at 30 gives 60, and store1 with layer1_width 10 gives
            // 40.
            store2.localPosition = new Vector3((layer2_width + NowPos) * 2, store2.localPosition.y, store2.localPosition.z);
        }
    }
    private void OnDestroy()
    {
        PlayerPrefs.SetFloat("s6Position", Content.localPosition.x);
    }
    void Update()
    {
    }
}
