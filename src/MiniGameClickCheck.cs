/*
 * Base for click filters: on Awake it adds Check to the sibling MiniGameController's click checks,
 * and throws if no controller is attached.
 */
using System;
using UnityEngine;

public abstract class MiniGameClickCheck : MonoBehaviour
{
    public MiniGameController controller => transform.GetComponent<MiniGameController>();

    public void Awake()
    {
        if (controller) controller.MiniGameClickChecks.Add(Check);
        else throw new Exception("找不到MiniGameController");
    }

    public abstract bool Check(GameObject go);
}
