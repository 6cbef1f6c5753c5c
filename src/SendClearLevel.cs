/*
 * On completion, only copies its level number into the linked ClearLevelData, so that component's
 * OnComplete acts on this level.
 */
using System.Threading.Tasks;
using UnityEngine;

public class SendClearLevel : MiniGameCompleteAction {
    public int level;
    public ClearLevelData clear;
    public async override Task OnComplete()
    {
        clear.level = level;
        
    }
}
