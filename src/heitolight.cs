using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class heitolight : MonoBehaviour
{
    private Image myImage;
    // Use this for initialization
    void Start()
    {
        myImage = transform.GetComponent<Image>();
        myImage.DOFade(1, 0.3f);
        timerManager.GetInstance().addTimer(2, delegate (int timerID, object userData) {
            myImage.DOFade(0, 0.3f).OnKill(() => { Destroy(gameObject); });
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
