/*
 * Runs the cb delegate, if it is set, when this component is destroyed.
 */
using UnityEngine;
using DG.Tweening;

//动画一结束执行委托
public class animCB : MonoBehaviour
{
    public System.Action cb;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnDestroy()
    {
        if (cb != null)
            cb();
    }

}
