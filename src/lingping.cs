/*
 * Fades its first child's image out over two seconds, then destroys the whole object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class lingping : MonoBehaviour
{
    void Start()
    {
        transform.GetChild(0).GetComponent<Image>().DOFade(0, 2).OnKill(() =>
        {
            Destroy(gameObject);
        });
    }

    void Update()
    {

    }
}
