/*
 * Destroys the assigned object once, when this component first starts.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
public class destoryOtherOBJ : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject obj;
    void Start()
    {
        Destroy(obj);
    }

    void Update()
    {

    }
}
