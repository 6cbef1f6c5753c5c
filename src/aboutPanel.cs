/*
 * Shows the about panel. Awake finds the close and link buttons, pops the root in, and wires close
 * to onClick and the other buttons to Click. onClick shrinks the panel, destroys it when the tween
 * ends, and shows the home panel at once. Click opens a page or calls GameManager, then destroys
 * the panel with no animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class aboutPanel : MonoBehaviour
{

    public Transform moGameBtn;
    public Transform infoBtn;
    public Transform homeAdds;
    
    public Transform pjBtn;
    Transform close_btn;
    Transform root;
    Transform gotoFSBOOK;
    void Awake()
    {
        close_btn = transform.Find("root/close");
        root = transform.Find("root");
        gotoFSBOOK = root.Find("btn");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        // Registration is by method name string, so onClick must stay public and keep that name.
        EventInterface.AddOnEvent(close_btn.gameObject, this.gameObject, "onClick", "onClick");
        NewEventInterface.AddOnEvent(gotoFSBOOK,Click);
        NewEventInterface.AddOnEvent(pjBtn, Click);
        NewEventInterface.AddOnEvent(infoBtn, Click);
        NewEventInterface.AddOnEvent(moGameBtn, Click);
    }
    public void onClick(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(delegate
        {
            GameObject.Destroy(gameObject);
        });
        // The home panel appears right away and does not wait for the shrink.
        homePanel.instance.show();
    }
    void Click(Transform tr)
    {
        if (tr == gotoFSBOOK)
        {
            Application.OpenURL("https://www.facebook.com/examplestudiogame/");
        }
        else if (tr == pjBtn)
        {
            GameManager.GetInstance().goToPJ();
            
        }
        else if (tr == homeAdds)
        {
            Application.OpenURL("http://www.examplestudio.example");
        }
        else if (tr == moGameBtn)
        {
            GameManager.GetInstance().moGame();
        }
        else if (tr == infoBtn)
        {
            GameManager.GetInstance().moGame();
        }
        // This runs for every branch, including transforms that match nothing.
        GameObject.Destroy(gameObject);
    }
}
