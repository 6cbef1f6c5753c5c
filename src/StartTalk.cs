/*
 * On every enable, activates showGo while the PlayerPrefs int "startTalkOne" is 0, its default
 * when never saved.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class StartTalk : MonoBehaviour
{
    public int talkID;
    public GameObject showGo;

    void OnEnable()
    {
       
        if (PlayerPrefs.GetInt("startTalkOne")==0)
        {
            StartTalkGo();
        }
    }
    void StartTalkGo()
    {

        showGo.SetActive(true);
    }

}
