/*
 * Moves the assigned text up to a fixed local y over a fixed duration when it starts.
 */
using UnityEngine;
using DG.Tweening;
public class showOverText : MonoBehaviour {
	public Transform text;
	// Use this for initialization
	void Start () {
		text.DOLocalMoveY (5774, 160, false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
