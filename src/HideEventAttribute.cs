/*
 * Marks an event of a scene script with its name and description for the editor's event list
 * ([HideEvent("不可操作事件", "...")]).
 */
using System;

[AttributeUsage(AttributeTargets.Event)]
public class HideEventAttribute : Attribute
{
    public string eventName;
    public string description;

    public HideEventAttribute(string eventName, string description)
    {
        this.eventName = eventName;
        this.description = description;
    }
}
