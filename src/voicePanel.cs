/*
 * Runs the volume settings popup. Awake sets PanelManager.isUiShow, pops root in and loads both
 * sliders from audioManager. It registers the close button and both sliders with EventInterface by
 * method name. Slider changes are written back through onSliderChang, and OnDestroy clears the
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class voicePanel : MonoBehaviour
{
  
    
    Transform close_btn1, root;
    Transform slider_mainVoice;
    Transform effect_voice;
    // Use this for initialization
    void Awake()
    {
        PanelManager.isUiShow = true;
       
        root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = transform.Find("root/close");
        slider_mainVoice = transform.Find("root/mainVoice");
        effect_voice = transform.Find("root/effectVoice");
        // GetVolume and SetVolume take true for the main volume and false for effects. The same
        // flag picks the target in onSliderChang.
        slider_mainVoice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(true);
        effect_voice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(false);
        EventInterface.AddOnEvent(close_btn1.gameObject, gameObject, "onClick","onClick");
        EventInterface.AddOnEvent(slider_mainVoice.gameObject, gameObject, "onSliderChang", "onSliderChang");
        EventInterface.AddOnEvent(effect_voice.gameObject, gameObject, "onSliderChang", "onSliderChang");
    }

    private void OnDestroy()
    {
        PanelManager.isUiShow = false;
    }
    public void onClick(GameObject go)
    {
        Transform tr = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn1)
        {
            // Only the close button has a branch here, but the sound plays for any sender routed
            // to this method.
            root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(() => {

                Destroy(gameObject);

            });
            
        }
       
    }
    public void onSliderChang(GameObject go)
    {
        Transform tr = go.transform;
        // The sender's transform decides which channel changes. The value is read from that
        // slider's own Slider component.
        if (tr == slider_mainVoice)
        {
            audioManager.GetInstance().SetVolume(slider_mainVoice.gameObject.GetComponent<Slider>().value, true);
        }else if (tr == effect_voice)
        {
            audioManager.GetInstance().SetVolume(effect_voice.gameObject.GetComponent<Slider>().value, false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
