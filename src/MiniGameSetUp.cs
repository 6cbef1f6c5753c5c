/*
 * Base for setup steps: Awake reads SetUpType and subscribes SetUp to exactly one of the sibling
 * MiniGameController's start, disable or enable setup events, and throws if no controller exists.
 */
using System;
using UnityEngine;

public abstract class MiniGameSetUp : MonoBehaviour
{
    public enum Type
    {
        OnStart,
        OnDisable,
        OnEnable
    }

    /// <summary>
    /// Read only in Awake, so changing it at runtime does not move the subscription to another
    /// event.
    /// </summary>
    public Type SetUpType;

    public MiniGameController controller => transform.GetComponent<MiniGameController>();

    public void Awake()
    {
        if (controller)
        {
            switch (SetUpType)
            {
                case Type.OnStart:
                    controller.StartSetUpAction += SetUp;
                    break;
                case Type.OnDisable:
                    controller.DisableSetUpAction += SetUp;
                    break;
                case Type.OnEnable:
                    controller.EnableSetUpAction += SetUp;
                    break;
            }
        }
        else throw new Exception("找不到MiniGameController");
        
    }

    public abstract void SetUp();
}
