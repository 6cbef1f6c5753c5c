/*
 * Keeps a panel's horizontal scroll under the PlayerPrefs key s5Position and drags up to two
 * layers with it. Start applies the saved x, and OnDestroy stores the current x. Zero, whether
 * saved or set as startPosX, means nothing is applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveMap_s5 : MonoBehaviour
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
        float value = PlayerPrefs.GetFloat("s5Position", 0);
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
        // store1 must be assigned, since it is moved without a null check.
        store1.localPosition = new Vector3(layer1_width + NowPos, store1.localPosition.y, store1.localPosition.z);
        if (store2 != null)
        {
            // The optional second layer doubles the offset sum: layer2_width 20 with content at
            // -60 gives (20 - 60) * 2 = -80, while store1 with layer1_width 20 sits at -40.
            store2.localPosition = new Vector3((layer2_width + NowPos) * 2, store2.localPosition.y, store2.localPosition.z);
        }
    }
    private void OnDestroy()
    {
        PlayerPrefs.SetFloat("s5Position", Content.localPosition.x);
    }
    void Update()
    {
    }
}
