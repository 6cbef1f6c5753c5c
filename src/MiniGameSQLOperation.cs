/*
 * Base for mini-game persistence: Awake subscribes Load and Save to the sibling
 * MiniGameController's SQL load and save actions, and throws if the controller is missing.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public abstract class MiniGameSQLOperation : MonoBehaviour
{
    /// <summary>
    /// These inspector values are for subclasses; this base class never reads them.
    /// </summary>
    public int LevelInGame;
    public int SceneInLevel;
    public string Key;
    public MiniGameController controller => transform.GetComponent<MiniGameController>();
    public void Awake()
    {
        if (controller)
        {
            controller.SQLLoadAction += Load;
            controller.SQLSaveAction += Save;
        }
        else throw new Exception("找不到MiniGameController");
    }

    public abstract void Load();

    public abstract void Save(GameObject go);
}
