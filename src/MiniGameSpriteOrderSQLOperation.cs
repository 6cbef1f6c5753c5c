/*
 * Keeps the order of the nodes' sprites: each save writes their names, node by node and joined by
 * commas, through SQLManager under Key, LevelInGame (0: the current level) and SceneInLevel. The
 * load, which runs after the start set-ups, hands the sprites the set-up dealt back out in the saved
 * order; with nothing saved the dealt order stays.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameSpriteOrderSQLOperation : MiniGameSQLOperation
{
    public override void Load()
    {
        string save = SQLManager.GetInstance().GetPutItemState_canGet(Key, LevelInGame == 0 ? GameManager.cur_level : LevelInGame, SceneInLevel);
        if (save == string.Empty) return;
        string[] names = save.Split(',');
        List<Sprite> sprites = controller.Nodes.Select(n => n.GetComponent<Image>().sprite).ToList();
        for (int i = 0; i < controller.Nodes.Length; i++)
        {
            Sprite sprite = sprites.First(s => s.name == names[i]);
            sprites.Remove(sprite);
            controller.Nodes[i].GetComponent<Image>().sprite = sprite;
            controller.Nodes[i].GetComponent<Image>().SetNativeSize();
        }
    }

    public override void Save(GameObject go)
    {
        string save = string.Join(",", controller.Nodes.Select(n => n.GetComponent<Image>().sprite.name));
        SQLManager.GetInstance().ChangePutItemState_canGet(Key, LevelInGame == 0 ? GameManager.cur_level : LevelInGame, SceneInLevel, save);
    }
}
