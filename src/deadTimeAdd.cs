/*
 * Adds one to the PlayerPrefs "deadTimer" counter each time an instance starts, starting from 0.
 */
using UnityEngine;

public class deadTimeAdd : baseGuizi
{

    // Use this for initialization
    void Start()
    {
        int DieTimes = PlayerPrefs.GetInt("deadTimer", 0);
        DieTimes += 1;
        PlayerPrefs.SetInt("deadTimer", DieTimes);
    }

    void OnEnable()
    {
        base.OnEnable();
    }
    void Awake()
    {
        base.Awake();
    }
}
