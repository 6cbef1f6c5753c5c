/*
 * Fills each puzzle node's Text with an entry from Texts. With RandomSetUp, each node gets an
 * entry picked at random; without it, every node gets the first entry.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameGeneralTextSetUp : MiniGameSetUp
{
    public string[] Texts;
    [Header("防止直接生成出正确密码,可不填")]
    public MiniGameTextOrderCompletionCheck[] textOrderCompletionChecks;
    public bool RandomSetUp = true;
    System.Random rdm = new System.Random();
    public override void SetUp()
    {
        if(RandomSetUp)
        {
            foreach (var node in controller.Nodes)
            {

                node.GetComponent<Text>().text = Texts[rdm.Next(Texts.Length)];

            }
            // Rerolls all nodes as long as any listed check already reports the puzzle solved, so
            // the player never starts on the answer. With an empty array, Any is false and the
            // first fill stands.
            while (textOrderCompletionChecks.Any(n =>n.Check(controller)))
            {
                foreach (var node in controller.Nodes)
                {

                    node.GetComponent<Text>().text = Texts[rdm.Next(Texts.Length)];

                }
            }
        }
        else
        {
            foreach (var node in controller.Nodes)
            {

                node.GetComponent<Text>().text = Texts[0];

            }
        }
        
    }
}
