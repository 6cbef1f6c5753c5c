/*
 * Set-up step that hands each node with its position in controller.Nodes to the per-node state
 * appliers (MiniGameSetUpNodeState) subscribed to SetUpNodeState.
 */
using System;
using UnityEngine;

public class MiniGameNodeStateSetUp : MiniGameSetUp
{
    public event Action<GameObject, int> SetUpNodeState;

    public override void SetUp()
    {
        for (int i = 0; i < controller.Nodes.Length; i++)
        {
            SetUpNodeState?.Invoke(controller.Nodes[i], i);
        }
    }
}
