/*
 * Shows the end-event entries the player has collected and closes on the close button. The
 * comma-separated "EndEventKey" value is copied to "Look_EndEventKey" to record that it was
 * viewed. The itemRoot child matching each key is then turned on.
 */
using UnityEngine;
using System;

public class endPanel : MonoBehaviour
{
    public Transform close;
    public Transform itemRoot;

    // Use this for initialization
    void Start()
    {
        NewEventInterface.AddOnEvent(close, Click);
        init();
    }
    private void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close)
        {
            DestroyObject(gameObject);
        }
    }
    private void init()
    {
        string key = PlayerPrefs.GetString("EndEventKey",string.Empty);
        PlayerPrefs.SetString("Look_EndEventKey", key);//has look
        string[] keys = key.Split(',');
        for (int i = 0; i < keys.Length; i++)
        {
            // Empty entries, as from "a,,b" or a trailing comma, are skipped so no empty child
            // name is looked up.
            if (keys[i] == string.Empty)
            {
                continue;
            }
            itemRoot.Find(keys[i]).gameObject.SetActive(true);
        }
    }
}
