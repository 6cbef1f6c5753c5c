/*
 * On each enable, stores a nonzero deadToLiveTalkId in PlayerPrefs and has GameManager show the
 * death screen with the configured screen, talk and position. It then opens if GetCanOp allows.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class deadOP : baseGuizi
{
    public int toscreen;
    public int deadToLiveTalkId;
    public string talkId;
    public string pos_name;
    public float pos;
    void OnEnable()
    {
        // Zero leaves any previously stored id in place.
        if (deadToLiveTalkId != 0)
        {
            PlayerPrefs.SetInt("deadToLiveTalkId", deadToLiveTalkId);
        }
        base.OnEnable();
        GameManager.GetInstance().showDead(toscreen, talkId, pos_name, pos);
        if (GetCanOp())
        {
            onOpen();
        }

    }
}
