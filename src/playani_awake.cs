/*
 * On every enable, starts a timer of time seconds whose callback runs OtherCheck, and plays music/
 * plus voideName when hasVoide is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//出现后判断是否结束

public class playani_awake : baseGuizi
{

    public float time;

    public bool hasVoide;
    public string voideName;
    void OnEnable()
    {
        timerManager.GetInstance().addTimer(time, callbc);

        if (hasVoide)
        {
            audioManager.GetInstance().PlaySoundEffect("music/" + voideName);
        }
    }

  
    void callbc(int id, object obj)
    {
        OtherCheck();

    }


    void Update()
    {

    }
}
