/*
 * Appends the clicked node's key to a text display, with an optional length cap.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameKeyInputClick : MiniGameNodeClick
{
    public string[] keys;
    public Text text;
    public int maxCount;

    public override async Task NodeClick(GameObject clickedGO)
    {
        // Zero disables the cap.
        if (maxCount == 0 || text.text.Length < maxCount)
        {
            // keys must follow the order of controller.Nodes, because the clicked node's position
            // picks its key.
            text.text += keys[controller.Nodes.ToList().IndexOf(clickedGO)];
        }
    }
}
