/*
 * On start, applies sortName and sortId as this object's Renderer sorting layer and order.
 */
using UnityEngine;

public class RenderSort : MonoBehaviour
{
    public string sortName;
    public int sortId;
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortName;
        GetComponent<Renderer>().sortingOrder = sortId;
    }
}
