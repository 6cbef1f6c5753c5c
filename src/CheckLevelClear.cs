/*
 * Completion check that passes once GameManager reports the configured level as passed.
 */
using UnityEngine;

public class CheckLevelClear : MiniGameCompletionCheck {
    public int level;
    public override bool Check(MiniGameController controller)
    {
        
        return GameManager.GetPassLevel(level) ;
    }
}
