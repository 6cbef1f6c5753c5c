/*
 * On mini-game completion, unlocks the configured level through GameManager.
 */
using System.Threading.Tasks;
using UnityEngine;

public class UnlockLevel : MiniGameCompleteAction
{
    public int level;
    public async override Task OnComplete()
    {
        GameManager.UnlockLevel(level);
    }
}
