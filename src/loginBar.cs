using UnityEngine;

public class loginBar : MonoBehaviour
{
    private Transform icon;

    private RectTransform bar;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
