using UnityEngine;
using DG.Tweening;

public class collider_book : MonoBehaviour {
    private bookPT bt;
    private int i;
	// Use this for initialization
	void Start () {
        bt = transform.parent.parent.GetComponent<bookPT>();
        i = int.Parse(transform.name) - 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    private void OnMouseEnter()
    {
        print(transform.name + " OnMouseEnter");
        bt.isIn[i] = true;
    }

    private void OnMouseExit()
    {
        print(transform.name + " OnMouseExit");
        bt.isIn[i] = false;
    }



}
