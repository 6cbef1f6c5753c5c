/*
 * Base for per-node state appliers: a private Awake subscribes StateSetUp to the sibling
 * MiniGameNodeStateSetUp's SetUpNodeState, and throws when that component is missing.
 */
using System;
using UnityEngine;

public abstract class MiniGameSetUpNodeState : MonoBehaviour
{
    public MiniGameNodeStateSetUp stateSetUp => transform.GetComponent<MiniGameNodeStateSetUp>();

    private void Awake()
    {
        if (stateSetUp) stateSetUp.SetUpNodeState += StateSetUp;
        else throw new Exception("找不到MiniGameNodeStateSetUp");
    }

    public abstract void StateSetUp(GameObject go, int state);
}
