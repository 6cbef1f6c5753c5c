/*
 * Wires an input event on a target to a method of a receiver, called by name with the target
 * GameObject: "onClick" a pointer click on the target, "ButtononClick" the target's Button.onClick,
 * "onSliderChang" a change of the target's Slider value. The component is added to the target and
 * keeps one receiver and method per event type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EventInterface : MonoBehaviour, IPointerClickHandler
{
    private Dictionary<string, GameObject> receivers = new Dictionary<string, GameObject>();
    private Dictionary<string, string> methods = new Dictionary<string, string>();

    public static void AddOnEvent(GameObject target, GameObject receiver, string methodName, string eventType)
    {
        EventInterface events = target.GetComponent<EventInterface>();
        if (events == null)
        {
            events = target.AddComponent<EventInterface>();
        }
        events.receivers[eventType] = receiver;
        events.methods[eventType] = methodName;
        if (eventType == "ButtononClick")
        {
            Button button = target.GetComponent<Button>();
            button.onClick.RemoveListener(events.OnButtonClick);
            button.onClick.AddListener(events.OnButtonClick);
        }
        else if (eventType == "onSliderChang")
        {
            Slider slider = target.GetComponent<Slider>();
            slider.onValueChanged.RemoveListener(events.OnSliderChange);
            slider.onValueChanged.AddListener(events.OnSliderChange);
        }
    }

    private void Fire(string eventType)
    {
        GameObject receiver;
        if (this != null && receivers.TryGetValue(eventType, out receiver) && receiver != null)
        {
            receiver.SendMessage(methods[eventType], gameObject);
        }
    }

    private void OnButtonClick()
    {
        Fire("ButtononClick");
    }

    private void OnSliderChange(float value)
    {
        Fire("onSliderChang");
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Fire("onClick");
    }
}
