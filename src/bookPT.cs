/*
 * A drag-and-drop puzzle. Each item follows the pointer while dragged. On release, it is placed if
 * the pointer is over its own collider, which collider_book reports through isIn. Placing an item
 * hides it and its collider and shows the matching answer, and onOpen runs once every answer is
 * shown. items, colliders, ans and isIn all share one index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Sprites;
using DG.Tweening;

public class bookPT : baseGuizi
{

    public Transform[] items;
    public Transform[] colliders;
    public Transform[] ans;
    private Vector2[] oldPos;
    private Canvas canvas;
    private Transform root;
    private Transform colider;
    private Camera mainCrma;
    private RaycastHit objhit;
    private Ray _ray;
    public bool[] isIn;
    void Start()
    {
        root = GameObject.Find("Canvas_ui").transform;
        canvas = root.GetComponent<Canvas>();


        oldPos = new Vector2[items.Length];
        isIn = new bool[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            oldPos[i] = items[i].localPosition;
            NewEventInterface.AddOnEvent(items[i], onDrag, "onDrag");
            NewEventInterface.AddOnEvent(items[i], onEndDrag, "onEndDrag", i);
        }
        mainCrma = Camera.main;
        colider =  transform.Find("colider");
        // The colider object is switched on only one second after Start.
        timerManager.GetInstance().addTimer(1f,(int timerID,object userData)=>{
            colider.gameObject.SetActive(true);
        });
    }


    //拖拽中
    private void onDrag(Transform tr)
    {
        Vector2 pos = Vector2.one;
        // Converts the mouse position into canvas-local coordinates so the item follows the
        // pointer.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out pos);
        tr.localPosition = new Vector3(pos.x, pos.y, 0);
    }
    //拖拽结束
    private void onEndDrag(Transform tr, object[] obj)
    {
        // The index was bound as the extra argument when the handler was registered in Start.
        int index = (int)obj[0];

        if(isIn[index])
        {
            tr.gameObject.SetActive(false);
            colliders[index].gameObject.SetActive(false);
            ans[index].gameObject.SetActive(true);
            check();
        }
        else
        {
            // A miss snaps the item back to the position saved in Start.
            tr.localPosition = oldPos[index];
        }
    }

    

    private void OnEnable()
    {

        base.OnEnable();
    }


  


   


    private void Awake()
    {
        base.Awake();
    }

    private void check()
    {
        for(int i=0;i<ans.Length;i++)
        {
            if (!ans[i].gameObject.activeSelf)
                return;
        }
        onOpen();
    }
}
