/*
 * Each time the object is enabled, shows every child whose name GameManager reports as a finished
 * event and hides all the others.
 */
using UnityEngine;

public class initEventno : MonoBehaviour
{
    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform tr = transform.GetChild(i);
            if (GameManager.GetInstance().GetEventIsOk(tr.name))
            {
                tr.gameObject.SetActive(true);
            }
            else
            {
                tr.gameObject.SetActive(false);
            }
        }
    }

    void Update()
    {

    }
}
