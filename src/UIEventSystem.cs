/*
 * Posts messages to the UI. A player message is the talk of that ID, shown in GameManager's talk
 * panel; content is its first line, printed to the log.
 */
using UnityEngine;

public class UIEventSystem
{
    public enum EventType
    {
        Player
    }

    private static UIEventSystem instance;

    public static UIEventSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIEventSystem();
            }
            return instance;
        }
    }

    public void MsgEvent(EventType type, string id, string content)
    {
        Debug.Log(type + " " + id + ": " + content);
        GameManager.GetInstance().showTalk(id);
    }
}
