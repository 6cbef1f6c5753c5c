/*
 * Each time it is enabled, asks GameManager to load level and then calls onOpen.
 */
using UnityEngine;

public class GoScene : baseGuizi
{
    public int level=1;

  
    private void OnEnable()
    {
        base.OnEnable();
        GameManager.GetInstance().loadLevel(level);
        onOpen();

    }
}
