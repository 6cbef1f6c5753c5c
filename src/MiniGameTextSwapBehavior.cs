/*
 * Swap effect that exchanges the two nodes' texts.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameTextSwapBehavior : MiniGameSwapBehavior
{
    /// <summary>
    /// Has no await, so it finishes before returning and the caller's await goes on at once.
    /// </summary>
    public override async Task Swap(GameObject go1, GameObject go2)
    {
        Text text1 = go1.GetComponent<Text>();
        Text text2 = go2.GetComponent<Text>();
        // Keeps the first text, since the next line overwrites it.
        string text = text1.text;
        text1.text = text2.text;
        text2.text = text;
    }
}
