using UnityEngine;

public class Timedestory : MonoBehaviour
{
    public float time;
    // Use this for initialization
    void Start()
    {
        timerManager.GetInstance().addTimer(time, (timerID, userData) =>
        {
            Object.DestroyObject(gameObject);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
