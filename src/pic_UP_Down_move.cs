/*
 * Steps each lock slider through the positions in targetPos, reversing at either end, and tweens
 * it there over 0.3 seconds. Once every slider's index equals ansList, it calls onOpen one time,
 * and only if GetCanOp allows.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class pic_UP_Down_move : baseGuizi{
	Transform btn_return;
	Transform showItemGet;
	Transform item1;
	Transform openRoot;

	public Transform[] item_btn ;
	ArrayList up = new ArrayList();

	int levelCount;

	//初始化位置
	public int[] lockList;
	//每个锁的位置
	public float[] targetPos;
	//答案
	public int[] ansList;

	public bool isX_Move;
	bool isOpen=false;

	void Start(){
		levelCount = targetPos.Length;
		openRoot = transform.Find ("openRoot");
		for(int i=0;i<item_btn.Length;i++){
			up.Add (false);
			NewEventInterface.AddOnEvent(item_btn[i],Click);
			changePassWord(item_btn[i].gameObject,lockList[i],false);

		}

	}

	void Click(Transform tr){
		if(isOpen){
			return;
		}
		for (int i = 0; i < item_btn.Length; i++) {
			if (tr == item_btn [i]) {
				// The index bounces between the ends. With levelCount 3, a slider starting at 0
				// goes 0,1,2; the next step reaches 3, which becomes 1 and turns the direction
				// down. Going down, -1 becomes 1 and turns it up again.
				if ((bool)up[i]) {
					lockList [i]--;
					if (lockList [i] == -1) {
						lockList [i] = 1;
						up [i] = false;
					}
				} else {
					lockList [i]++;
					if (lockList [i] == levelCount) {
						lockList [i] = levelCount - 2;
						up [i] = true;
					}

				}
				changePassWord (tr.gameObject, lockList [i]);
			}
		}

	}

	void changePassWord(GameObject go , int numb,bool audio=true){

		float pos = targetPos [numb];

		if (isX_Move) {
			go.transform.DOLocalMoveX (pos, 0.3f);
		} else {
			go.transform.DOLocalMoveY (pos, 0.3f);
		}
		if (audio) {
			audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		}

		for(int i=0;i<lockList.Length;i++){

			if (lockList [i] != ansList [i]) {
				return;
			}
		}
		if (GetCanOp()) {
			onOpen ();
			isOpen = true;
		}

	}





}
