/*
 * Caches its first child in the static destroy field, which EndAnim reads. PassEvent forwards a
 * pointer event to the UI object lying under the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PassClickEvent : MonoBehaviour, IPointerClickHandler
{
    public static GameObject destroy;
    void Start()
    {
        destroy = transform.GetChild(0).gameObject;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
    where T : IEventSystemHandler
    {
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);
        var current = data.pointerCurrentRaycast.gameObject;
        // Finds the current target among the raycast hits and runs the handler on the next hit
        // behind it. If the target is the last hit or is not found, nothing runs.
        for (int i = 0; i < results.Count; i++)
        {
            if (current == results[i].gameObject)
            {
                if (i + 1 < results.Count)
                {
                    ExecuteEvents.Execute(results[i + 1].gameObject, data, function);
                }
                return;
            }
        }
    }
}
