/*
 * Fades the first child's Image in over 2 s, then out over 2 s, then destroys this object.
 */
using DG.Tweening;
using UnityEngine;

public class deadheiping : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // OnKill runs after completion under DOTween's default auto-kill, and also if the tween is
        // killed early.
        transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().DOFade(1, 2).OnKill(() =>
        {
            transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().DOFade(0, 2).OnKill(() =>
            {
                Destroy(this.gameObject);
            });
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
