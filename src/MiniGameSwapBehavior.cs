/*
 * Base for swap effects: Awake subscribes the async Swap to the sibling MiniGameSwapClick's
 * SwapBehavior, and throws when that component is absent.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

public abstract class MiniGameSwapBehavior : MonoBehaviour
{
    public MiniGameSwapClick swapClick => transform.GetComponent<MiniGameSwapClick>();

    public void Awake()
    {
        if (swapClick) swapClick.SwapBehavior += Swap;
        else throw new Exception("找不到MiniGameSwapClick");
    }

    public abstract Task Swap(GameObject go1, GameObject go2);
}
