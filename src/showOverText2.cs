/*
 * Scrolls text to posy over time, then calls onOpen when the tween is killed, which includes
 * normal completion.
 */
using UnityEngine;
using DG.Tweening;
public class showOverText2 : baseGuizi {
	public Transform text;
	public float posy;
	public float time;
	// Use this for initialization
	void Start () {
		text.DOLocalMoveY (posy, time, false).OnKill(()=>{
			onOpen();
		});
	}
	
}
