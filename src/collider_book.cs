/*
 * Marks its matching bookPT slot as hovered while the mouse is over it. The slot index is the
 * object's name minus one, so an object named "3" sets isIn[2].
 */
using UnityEngine;
using DG.Tweening;

public class collider_book : MonoBehaviour {
    private bookPT bt;
    private int index;
	// Use this for initialization
	void Start () {
        bt = transform.parent.parent.GetComponent<bookPT>();
        index = int.Parse(transform.name) - 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    private void OnMouseEnter()
    {
        print(transform.name + " OnMouseEnter");
        bt.isIn[index] = true;
    }

    private void OnMouseExit()
    {
        print(transform.name + " OnMouseExit");
        bt.isIn[index] = false;
    }



}
