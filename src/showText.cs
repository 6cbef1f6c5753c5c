/*
 * Sets this object's Text once, at Start, to the otherInfo string for id.
 */
using UnityEngine;
using UnityEngine.UI;

public class showText : MonoBehaviour
{
    public int id;
    void Start()
    {
        transform.GetComponent<Text>().text = otherInfo.getInfo(id);
    }

    void Update()
    {

    }
}
