/*
 * Empties one assigned Text component whenever the mini-game sets up its slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGameClearTextSetUp : MiniGameSetUp
{
    public Text text;
    public override void SetUp()
    {
        text.text = string.Empty;
    }

}
