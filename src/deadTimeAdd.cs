using UnityEngine;

public class deadTimeAdd : baseGuizi
{

    // Use this for initialization
    void Start()
    {
        int DieTimes = PlayerPrefs.GetInt("qyzt_deadTime", 0);
        DieTimes += 1;
        PlayerPrefs.SetInt("qyzt_deadTime", DieTimes);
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
