/*
 * Opens the named panel on every enable, then deactivates itself so the next activation triggers
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class enterTX : MonoBehaviour
{
    public string str;
    void OnEnable()
    {
        gameSceneManager.instance.showPanel(str, true, false);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
