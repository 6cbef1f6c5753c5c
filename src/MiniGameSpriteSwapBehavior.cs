/*
 * Swap effect that exchanges the two nodes' sprites, resizing each Image to fit its new sprite as
 * the sprite set-up does.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameSpriteSwapBehavior : MiniGameSwapBehavior
{
    public override async Task Swap(GameObject go1, GameObject go2)
    {
        Image image1 = go1.GetComponent<Image>();
        Image image2 = go2.GetComponent<Image>();
        Sprite sprite = image1.sprite;
        image1.sprite = image2.sprite;
        image2.sprite = sprite;
        image1.SetNativeSize();
        image2.SetNativeSize();
    }
}
