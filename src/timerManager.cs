/*
 * Runs the game's timers on the engine's frames. addTimer returns a unique id; a timer fires once
 * after its delay, or, with a repeat interval, again every interval until cancelTimer. Timers due
 * in the same frame fire in the order of their due time, then of their ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class timerManager : MonoBehaviour
{
    private static timerManager instance;
    private static int lastID = 0;
    private List<Timer> timers = new List<Timer>();

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("timerManager");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<timerManager>();
        }
        return instance;
    }

    public int addTimer(float seconds, Timer.TimerCallback cb, object userData = null)
    {
        return addTimer(seconds, 0f, cb, userData);
    }

    public int addTimer(float delay, float repeat, Timer.TimerCallback cb, object userData = null)
    {
        Timer timer = new Timer();
        timer.id = ++lastID;
        timer.nextTime = Time.time + delay;
        timer.repeat = repeat;
        timer.callback = cb;
        timer.userData = userData;
        timers.Add(timer);
        return timer.id;
    }

    public void cancelTimer(int timerID)
    {
        timers.RemoveAll(t => t.id == timerID);
    }

    void Update()
    {
        List<Timer> due = timers.FindAll(t => t.nextTime <= Time.time + 0.0001f);
        due.Sort((a, b) => a.nextTime != b.nextTime ? a.nextTime.CompareTo(b.nextTime) : a.id.CompareTo(b.id));
        foreach (Timer timer in due)
        {
            if (!timers.Contains(timer))
            {
                continue;
            }
            if (timer.repeat > 0)
            {
                timer.nextTime += timer.repeat;
            }
            else
            {
                timers.Remove(timer);
            }
            timer.callback(timer.id, timer.userData);
        }
    }
}
