/*
 * Base for click responses: Awake subscribes the async NodeClick to the sibling
 * MiniGameController's ClickAction, and throws when no controller is attached.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

public abstract class MiniGameNodeClick : MonoBehaviour
{
    public MiniGameController controller => transform.GetComponent<MiniGameController>();

    public void Awake()
    {
        if (controller) controller.ClickAction += NodeClick;
        else throw new Exception("找不到MiniGameController");
    }

    public abstract Task NodeClick(GameObject clickedGO);
}
