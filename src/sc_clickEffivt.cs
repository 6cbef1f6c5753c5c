/*
 * Each time the left mouse button is released, spawns the clickEffect prefab under Canvas_ui at
 * the pointer. The prefab is loaded again if the cached load is null.
 */
using UnityEngine;

public class sc_clickEffivt : MonoBehaviour {
    private GameObject profbs;  //预设
    private GameObject showItem;  //实例化出来的物体
    private Transform root;
    private Canvas canvas;
    // Use this for initialization
    void Start () {
        root = GameObject.Find("Canvas_ui").transform;
        canvas = root.GetComponent<Canvas>();
        profbs = Resources.Load("Prefabs/public/clickEffect") as GameObject;
    }
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetMouseButtonUp(0))
        {
            if(profbs == null)
            {
                profbs = Resources.Load("Prefabs/public/clickEffect") as GameObject;
            }
            Vector2 pos = Vector2.one;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out pos);
            showItem = Instantiate(profbs);
            // With worldPositionStays false, the prefab keeps its own local scale and rotation
            // under the canvas.
            showItem.transform.SetParent(root, false);
            showItem.transform.localPosition = new Vector3(pos.x, pos.y, 0);
        }
	}
}
