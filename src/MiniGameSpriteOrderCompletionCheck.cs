/*
 * Completion check that passes when the nodes' Images show CorrectSpritesOrder, node by node.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameSpriteOrderCompletionCheck : MiniGameCompletionCheck
{
    public Sprite[] CorrectSpritesOrder;

    public override bool Check(MiniGameController controller)
    {
        return controller.Nodes.Select(n => n.GetComponent<Image>().sprite).SequenceEqual(CorrectSpritesOrder);
    }
}
