using UnityEngine;

public class exitTX : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        gameSceneManager.instance.lastPanel(false, false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
