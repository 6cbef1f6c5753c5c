/*
 * Base for win conditions: Awake looks up the sibling MiniGameController once and adds Check to
 * its completion checks, and throws if it is missing.
 */
using System;
using UnityEngine;

public abstract class MiniGameCompletionCheck : MonoBehaviour
{
    public void Awake()
    {
        MiniGameController controller = transform.GetComponent<MiniGameController>();
        if (controller) controller.MiniGameCompletionChecks.Add(Check);
        else throw new Exception("找不到MiniGameController");
    }

    public abstract bool Check(MiniGameController controller);
}
