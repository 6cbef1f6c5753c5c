/*
 * Runs a settings menu. Awake sets PanelManager.isUiShow to true, finds six buttons under root and
 * routes them all to Click. OnDestroy sets the flag back to false when the panel goes away. Click
 * hands each button to a GameManager action and then destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class setingPanel : MonoBehaviour
{
    Transform root;
    Transform freeTip;
    Transform pjBtn;
    Transform storeBtn;
    Transform voiceBtn;
    Transform returnBtn;

    Transform goHomeBtn;
    private void Awake()
    {
        PanelManager.isUiShow = true;
       
        root = transform.Find("root");
        freeTip = root.Find("freeTip");
        pjBtn = root.Find("pjBtn");
        storeBtn = root.Find("storeBtn");
        voiceBtn = root.Find("voiceBtn");
        returnBtn = root.Find("returnBtn");
        goHomeBtn = root.Find("goHomeBtn");

        NewEventInterface.AddOnEvent(freeTip, Click);
        NewEventInterface.AddOnEvent(pjBtn, Click);
        NewEventInterface.AddOnEvent(storeBtn, Click);
        NewEventInterface.AddOnEvent(voiceBtn, Click);
        NewEventInterface.AddOnEvent(returnBtn, Click);
        NewEventInterface.AddOnEvent(goHomeBtn, Click);
    }

   
    private void Click(Transform tr)
    {
        // Every button plays the sound and reaches close(), including returnBtn, whose branch is
        // empty. Pressing any of them dismisses the menu.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == freeTip)
        {
            GameManager.GetInstance().showSDPanel();
        }
        else if (tr == pjBtn)
        {
            GameManager.GetInstance().goPJPanel();
        }
        else if (tr == storeBtn)
        {
            GameManager.GetInstance().showStore();
        }
        else if (tr == voiceBtn)
        {
            GameManager.GetInstance().showVoicePanel();
        }
        
        else if (tr == returnBtn)
        {
            
        }else if (tr == goHomeBtn)
        {
            GameManager.GetInstance().goHome("home");
        }
        close();
    }
    void close()
    {
        // Destroying the object triggers OnDestroy, which clears isUiShow so the rest of the UI
        // sees no panel open.
        Destroy(gameObject);
    }
    private void OnDestroy()
    {
        PanelManager.isUiShow = false;
    }
}
