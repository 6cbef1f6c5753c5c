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

    public static void SetActive(Transform go, bool state)
    {
        SetActive(go.gameObject, state);
    }
}
