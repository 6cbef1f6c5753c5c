/*
 * On mini-game completion, records the configured level as passed through GameManager.
 */
using System.Threading.Tasks;
using UnityEngine;

public class LevelClear : MiniGameCompleteAction {
    public int level;
    public async override Task OnComplete()
    {
        GameManager.SetPassLevel(level);
    }

}
