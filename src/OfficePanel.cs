/*
 * Wires the start-menu buttons and routes their clicks. Three buttons register through
 * EventInterface with this object as target, and four register through NewEventInterface with
 * Click1 as a delegate. Most buttons load a panel under Canvas_ui/Root, which must exist when they
 * are clicked. The start button either shows a passed-game panel or opens the menu animation and
 * loads the current level two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Threading;

public class OfficePanel : MonoBehaviour
{

    public Transform start_btn;
    public Transform redata_btn;
    public Transform chengjiu_btn;

    public Transform moGameBtn;
    public Transform infoBtn;
    public Transform voiedBtn;
    public Transform chenliepingBtn;

    private static Timer.TimerCallback jo;

    // Start is called before the first frame update
    void Start()
    {
        EventInterface.AddOnEvent(start_btn.gameObject, this.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(redata_btn.gameObject, this.gameObject, "Click", "ButtononClick");
        EventInterface.AddOnEvent(chengjiu_btn.gameObject, this.gameObject, "Click", "ButtononClick");

        NewEventInterface.AddOnEvent(moGameBtn, Click1, "ButtononClick");
        NewEventInterface.AddOnEvent(infoBtn, Click1, "ButtononClick");
        NewEventInterface.AddOnEvent(voiedBtn, Click1, "ButtononClick");
        NewEventInterface.AddOnEvent(chenliepingBtn, Click1, "ButtononClick");
    }

    public void Click(GameObject go)
    {
        Transform tr = go.transform;
        if (tr == start_btn)
        {
            // A value of 1 from GetIsPassOver opens the isPassGame panel instead of starting a
            // level.
            if (GameManager.GetInstance().GetIsPassOver() == 1)
            {
                PanelManager.GetInstance().LoadOther("Prefabs/public/isPassGame", GameObject.Find("Canvas_ui/Root").transform);
            }
            else
            {
                // Hiding the start button keeps it from being pressed again during the two-second
                // wait before the level loads.
                start_btn.gameObject.SetActive(false);
                MenClick.instance.openMen();
                timerManager.GetInstance().addTimer(2f, new Timer.TimerCallback((int timerID, object userData) => {

                    GameManager.GetInstance().loadLevel(GameManager.GetInstance().GetCurLevel());
                    
                }));
            }
        }
        else if (tr == redata_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/reData", GameObject.Find("Canvas_ui/Root").transform);
        }
        else if (tr == chengjiu_btn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/ChengJiuShowPanel", GameObject.Find("Canvas_ui/Root").transform);
        }
    }

    /// <summary>
    /// Handles the four delegate-registered buttons: moGameBtn hands off to GameManager.moGame, and
    /// the other three open their panels under Canvas_ui/Root.
    /// </summary>
    public void Click1(Transform tr)
    {
        if (tr == moGameBtn)
        {
            GameManager.GetInstance().moGame();
        }
        else if (tr == infoBtn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/aboutPanel", GameObject.Find("Canvas_ui/Root").transform);
        }
        else if (tr == voiedBtn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", GameObject.Find("Canvas_ui/Root").transform);
        }
        else if (tr == chenliepingBtn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/chenLiePingPanel", GameObject.Find("Canvas_ui/Root").transform);
        }
    }
}
