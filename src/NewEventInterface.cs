/*
 * Wires an input event on a target to a handler. The component is added to the target and keeps
 * one handler per event type: no type is a pointer click on the object, "ButtononClick" the
 * target's Button.onClick, "onDrag"/"onEndDrag" a drag on the object and "onEditEnd" the end of
 * editing of its InputField. Extra arguments reach a handler as object[]; a string given where the
 * event type goes that names no event type is such an argument.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NewEventInterface : MonoBehaviour, IPointerClickHandler, IDragHandler, IEndDragHandler
{
    public delegate void OnEventHandler(Transform tr);
    public delegate void OnEventHandlerArgs(Transform tr, params object[] args);

    private static readonly string[] eventTypes = { "", "ButtononClick", "onDrag", "onEndDrag", "onEditEnd" };
    private Dictionary<string, OnEventHandlerArgs> handlers = new Dictionary<string, OnEventHandlerArgs>();
    private Dictionary<string, object[]> handlerArgs = new Dictionary<string, object[]>();

    public static void AddOnEvent(Transform target, OnEventHandler cb, string eventType = "")
    {
        Register(target, (tr, args) => cb(tr), eventType, new object[0]);
    }

    public static void AddOnEvent(Transform target, OnEventHandlerArgs cb, params object[] args)
    {
        Register(target, cb, "", args);
    }

    public static void AddOnEvent(Transform target, OnEventHandlerArgs cb, string eventType, params object[] args)
    {
        if (System.Array.IndexOf(eventTypes, eventType) < 0)
        {
            object[] all = new object[args.Length + 1];
            all[0] = eventType;
            args.CopyTo(all, 1);
            Register(target, cb, "", all);
            return;
        }
        Register(target, cb, eventType, args);
    }

    private static void Register(Transform target, OnEventHandlerArgs cb, string eventType, object[] args)
    {
        NewEventInterface events = target.GetComponent<NewEventInterface>();
        if (events == null)
        {
            events = target.gameObject.AddComponent<NewEventInterface>();
        }
        events.handlers[eventType] = cb;
        events.handlerArgs[eventType] = args;
        if (eventType == "ButtononClick")
        {
            Button button = target.GetComponent<Button>();
            button.onClick.RemoveListener(events.OnButtonClick);
            button.onClick.AddListener(events.OnButtonClick);
        }
        else if (eventType == "onEditEnd")
        {
            InputField input = target.GetComponent<InputField>();
            input.onEndEdit.RemoveListener(events.OnEditEnd);
            input.onEndEdit.AddListener(events.OnEditEnd);
        }
    }

    private void Fire(string eventType)
    {
        OnEventHandlerArgs cb;
        if (this != null && handlers.TryGetValue(eventType, out cb))
        {
            cb(transform, handlerArgs[eventType]);
        }
    }

    private void OnButtonClick()
    {
        Fire("ButtononClick");
    }

    private void OnEditEnd(string text)
    {
        Fire("onEditEnd");
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Fire("");
    }

    public void OnDrag(PointerEventData eventData)
    {
        Fire("onDrag");
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Fire("onEndDrag");
    }
}
