/*
 * Fades its first child's image to full alpha over two seconds, then destroys the whole object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class heiping : MonoBehaviour
{
    void Start()
    {
        transform.GetChild(0).GetComponent<Image>().DOFade(1, 2).OnKill(() => 
        { 
            Destroy(gameObject); 
        });
    }

    void Update()
    {

    }
}
