/*
 * Keeps the order of the nodes' texts: each save writes them, node by node and joined by commas,
 * through SQLManager under Key, LevelInGame (0: the current level) and SceneInLevel. The load, which
 * runs after the start set-ups, gives the nodes the saved texts back; with nothing saved the texts
 * the set-up gave stay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameTextOrderSQLOperation : MiniGameSQLOperation
{
    public override void Load()
    {
        string save = SQLManager.GetInstance().GetPutItemState_canGet(Key, LevelInGame == 0 ? GameManager.cur_level : LevelInGame, SceneInLevel);
        if (save == string.Empty) return;
        string[] texts = save.Split(',');
        for (int i = 0; i < controller.Nodes.Length; i++)
        {
            controller.Nodes[i].GetComponent<Text>().text = texts[i];
        }
    }

    public override void Save(GameObject go)
    {
        string save = string.Join(",", controller.Nodes.Select(n => n.GetComponent<Text>().text));
        SQLManager.GetInstance().ChangePutItemState_canGet(Key, LevelInGame == 0 ? GameManager.cur_level : LevelInGame, SceneInLevel, save);
    }
}
