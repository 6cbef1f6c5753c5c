/*
 * Helpers that set a GameObject's active state only when it differs from the one requested; a null
 * GameObject is ignored.
 */
using UnityEngine;



public class Util
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        if (go.activeSelf != state)
        {
            go.SetActive(state);
        }
    }

    public static void SetActive(Transform tr, bool state)
    {
        SetActive(tr.gameObject, state);
    }
}
