using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ReplaceText_n : MonoBehaviour
{
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        text.text = text.text.Replace("\\n", "\n");
        print("text.preferredHeight---" + text.preferredHeight);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
