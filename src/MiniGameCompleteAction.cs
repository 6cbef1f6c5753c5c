/*
 * Base for completion steps: Awake subscribes the async OnComplete to the sibling
 * MiniGameController's CompleteAction, and throws when that component is missing.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

public abstract class MiniGameCompleteAction : MonoBehaviour
{
    public MiniGameController controller => transform.GetComponent<MiniGameController>();

    public void Awake()
    {
        if (controller) controller.CompleteAction += OnComplete;
        else throw new Exception("找不到MiniGameController");
    }
    public abstract Task OnComplete();
}
