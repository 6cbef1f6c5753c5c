/*
 * A baseGuizi puzzle piece. Each time it is enabled it switches on one marker child for every
 * black and white entry, and Check opens it once every child under btn has its second child
 * active.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HuaDongPW : baseGuizi
{
    public Transform btn;
    public Transform[] black;
    public Transform[] white;
    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        base.OnEnable();
        Init();

    }
    /// <summary>
    /// Black entries turn on their child at index 1 and white entries their child at index 0;
    /// nothing is switched off here.
    /// </summary>
    void Init()
    {
        for (int i = 0; i < black.Length; i++)
        {
            black[i].GetChild(1).gameObject.SetActive(true);
        }
        for (int i = 0; i < white.Length; i++)
        {
            white[i].GetChild(0).gameObject.SetActive(true);
        }
        
    }




    private void Awake()
    {
        base.Awake();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        print(11);
    }

    public void Check()
    {
        bool canOpen = true;
        for(int i=0;i<btn.childCount;i++)
        {
            if(!btn.GetChild(i).GetChild(1).gameObject.activeSelf)
            canOpen = false;
        }

        if (canOpen)
        {
            // The success log is written even when GetCanOp refuses the opening.
            if (GetCanOp())
            {
                onOpen();
            }
            Debug.Log("PWsuccess");
        }
    }
}
