/*
 * Each time this component is enabled, it activates go1 and deactivates go2.
 */
using UnityEngine;

public class Op : MonoBehaviour
{
    public GameObject go1;
    public GameObject go2;


    void OnEnable()
    {
        go1.SetActive(true);
        go2.SetActive(false);
    }
}
