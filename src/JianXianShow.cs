/*
 * Activates the CanvasGroup 0.2 s after Start and fades it to full opacity over 0.2 s.
 */
using DG.Tweening;
using UnityEngine;

public class JianXianShow : MonoBehaviour
{
    public CanvasGroup go;
    private void Start()
    {
        Invoke("Go", 0.2f);
    }

    void Go()
    {
        go.gameObject.SetActive(true);
        go.DOFade(1, 0.2f);
    }
}
