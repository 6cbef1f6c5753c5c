/*
 * Click response that pairs clicks: the first click picks a node, the second hands both nodes to
 * the swap effects (MiniGameSwapBehavior) subscribed to SwapBehavior, awaiting each in turn.
 * Clicking the picked node again drops it.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

public class MiniGameSwapClick : MiniGameNodeClick
{
    public event Func<GameObject, GameObject, Task> SwapBehavior;

    GameObject pickedGO;

    public override async Task NodeClick(GameObject clickedGO)
    {
        if (pickedGO == null)
        {
            pickedGO = clickedGO;
            return;
        }
        GameObject firstGO = pickedGO;
        pickedGO = null;
        if (firstGO == clickedGO || SwapBehavior == null) return;
        foreach (Func<GameObject, GameObject, Task> swap in SwapBehavior.GetInvocationList()) await swap(firstGO, clickedGO);
    }
}
