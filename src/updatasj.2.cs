/*
 * On Start, swaps uiManager's task button display from child 1 to child 2, then sets a timer of 3
 * whose callback, over, destroys this object.
 */
using UnityEngine;

public class updatasj : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        uiManager.instance.btn_task.Find("1").gameObject.SetActive(false);
        uiManager.instance.btn_task.Find("2").gameObject.SetActive(true);
        timerManager.GetInstance().addTimer(3, over);
    }
    void over(int id, object obj)
    {
        try
        {
            Destroy(gameObject);
        }
        catch
        {
            print("ERR");
        }
        
    }
}
