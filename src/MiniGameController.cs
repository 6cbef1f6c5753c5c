/*
 * Hub of a mini-game: holds the nodes and the hooks the MiniGame* components on the same object
 * subscribe to. Start wires each node for a pointer click, runs the start set-ups and then the load;
 * enabling and disabling run their set-ups. A click on a node goes through only when every click
 * check passes: the click actions are awaited in turn, the state is saved, and when every
 * completion check passes the completion actions are awaited in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class MiniGameController : MonoBehaviour
{
    public GameObject[] Nodes;
    public List<Func<GameObject, bool>> MiniGameClickChecks = new List<Func<GameObject, bool>>();
    public List<Func<MiniGameController, bool>> MiniGameCompletionChecks = new List<Func<MiniGameController, bool>>();

    public event Func<GameObject, Task> ClickAction;
    public event Func<Task> CompleteAction;
    public event Action StartSetUpAction;
    public event Action EnableSetUpAction;
    public event Action DisableSetUpAction;
    public event Action SQLLoadAction;
    public event Action<GameObject> SQLSaveAction;

    private void Start()
    {
        foreach (var node in Nodes)
        {
            GameObject clickedGO = node;
            Button button = node.GetComponent<Button>();
            if (button == null) button = node.AddComponent<Button>();
            button.onClick.AddListener(() => NodeClick(clickedGO));
        }
        StartSetUpAction?.Invoke();
        SQLLoadAction?.Invoke();
    }

    private void OnEnable()
    {
        EnableSetUpAction?.Invoke();
    }

    private void OnDisable()
    {
        DisableSetUpAction?.Invoke();
    }

    async void NodeClick(GameObject clickedGO)
    {
        if (!MiniGameClickChecks.All(check => check(clickedGO))) return;
        if (ClickAction != null)
        {
            foreach (Func<GameObject, Task> action in ClickAction.GetInvocationList()) await action(clickedGO);
        }
        SQLSaveAction?.Invoke(clickedGO);
        if (CompleteAction != null && MiniGameCompletionChecks.All(check => check(this)))
        {
            foreach (Func<Task> action in CompleteAction.GetInvocationList()) await action();
        }
    }
}
