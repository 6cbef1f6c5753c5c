/*
 * Shows a closable popup. Start sets PanelManager.isUiShow, pops root in and wires the close
 * button. Click shrinks root and destroys the object, and OnDestroy clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class taskPanel : MonoBehaviour
{
    Transform close_btn, root;
    // Use this for initialization
    void Start()
    {
        PanelManager.isUiShow = true;
       
        close_btn = transform.Find("root/close");
        root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        NewEventInterface.AddOnEvent(close_btn, Click);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => {

            Destroy(gameObject);

        });
        
    }
    private void OnDestroy()
    {
        PanelManager.isUiShow = false;
    }
}
