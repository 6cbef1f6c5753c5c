using UnityEngine;

//播放完毛子飞出屏幕后销毁

public class flymaozi : MonoBehaviour
{
    public float destoryTime;
  
    // Use this for initialization
    void Start()
    {
        timerManager.GetInstance().addTimer(destoryTime, (timerID, userData) =>
        {
            Object.DestroyObject(gameObject);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
