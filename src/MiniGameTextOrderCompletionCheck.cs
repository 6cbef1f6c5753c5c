/*
 * Completion check that passes when the nodes' Texts read CorrectTextsOrder, node by node.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameTextOrderCompletionCheck : MiniGameCompletionCheck
{
    public string[] CorrectTextsOrder;

    public override bool Check(MiniGameController controller)
    {
        return controller.Nodes.Select(n => n.GetComponent<Text>().text).SequenceEqual(CorrectTextsOrder);
    }
}
