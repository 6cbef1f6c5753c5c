/*
 * Shuffles a sprite set and gives one sprite to each node, resizing each Image to fit its sprite.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameSpritesOrderSetUp : MiniGameSetUp
{
    public Sprite[] sprites;
    public MiniGameSpriteOrderCompletionCheck completionCheck;
    public override void SetUp()
    {
        if (completionCheck)
        {
            // With a linked check, the pool is that check's correct order, so the shuffle always
            // scrambles the real answer.
            sprites = completionCheck.CorrectSpritesOrder;
        }
        System.Random rdm = new System.Random();
        // Random sort keys give a shuffled copy, which needs at least as many sprites as there are
        // nodes, since i runs over every node.
        var rdmSprites = sprites.OrderBy(n => rdm.Next()).ToList();
        for (int i = 0; i < controller.Nodes.Length; i++)
        {
            controller.Nodes[i].GetComponent<Image>().sprite = rdmSprites[i];
            controller.Nodes[i].GetComponent<Image>().SetNativeSize();
        }
    }
}
