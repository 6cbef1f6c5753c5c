/*
 * On enable, sends MoveScene with xPos to the object found by sceneName, then opens if the base
 * allows; if that object is missing, both steps are skipped.
 */
using UnityEngine;


/// <summary>
/// 移动view到的对应的位置
/// </summary>
public class MoveC : baseGuizi
{
    public float xPos;
    public string sceneName;

    private void OnEnable()
    {
        GameObject go = gameSceneManager.instance.FindGlobalOBJ(sceneName);
        if(go != null) {
            go.SendMessage("MoveScene", xPos);
            if (GetCanOp()) {
                onOpen();
            }
        }
    }
}
