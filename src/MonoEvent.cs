/*
 * A MonoBehaviour made on first use to run delayed actions as coroutines on the engine's frames.
 */
using System;
using System.Collections;
using UnityEngine;

public class MonoEvent : MonoBehaviour
{
    private static MonoEvent instance;

    public static MonoEvent Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("MonoEvent").AddComponent<MonoEvent>();
            }
            return instance;
        }
    }

    public void delayDoSomething(int milliseconds, Action action)
    {
        StartCoroutine(delay(milliseconds, action));
    }

    private IEnumerator delay(int milliseconds, Action action)
    {
        yield return new WaitForSeconds(milliseconds / 1000f);
        action();
    }
}
