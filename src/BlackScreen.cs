/*
 * Fades the child sprite "11" to opaque over one second. When that tween ends, the scene is
 * switched if toScene is not zero. Then either the talk talkID is shown with over as its callback,
 * or a 3-unit timer runs before the "loading" level is loaded.
 */
using UnityEngine;
using DG.Tweening;

public class BlackScreen : MonoBehaviour
{

    int toScene;
    string talkID;
    Transform imageBG;
    public void show(int scene,string talk,string posKey,float pos)
    {
        toScene = scene;
        talkID = talk;
        if (imageBG == null)
        {
            imageBG = transform.Find("11");
        }
        // An empty key skips saving pos.
        if (posKey != "")
        {
            PlayerPrefs.SetFloat(posKey, pos);
        }
        imageBG.GetComponent<SpriteRenderer>().DOFade(1, 1).OnKill(delegate
        {
            
            if (toScene != 0)
            {
                GameManager.GetInstance().SetCurScene(toScene);
            }
            if (talkID != "")
            {
                GameManager.GetInstance().showTalk(talkID, over, "Canvas_talk/Root", false);
            }
            else
            {
                timerManager.GetInstance().addTimer(3, delegate (int timerID, object userData) {

                    over();
                });
            }
        });

    }
    void over()
    {
        Application.LoadLevelAsync("loading");
    }
    void Update()
    {

    }
}
