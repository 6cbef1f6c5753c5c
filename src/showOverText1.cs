/*
 * Ending version of the scrolling text. Showing it first calls SetIsPassOver, then scrolls the
 * content upward and places a pass button below the text that sends the player home to the office
 * scene. Press and release stop and resume the scroll, and only after showOverText has set
 * isStart.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
public class showOverText1 : MonoBehaviour {
	public Transform passBtn;
	public Transform content;
	public Text text;
	Tweener tweener;
	bool isStart;
	float targetPos;
	float height = 435;
	public float speed = 20.0f;
	// Use this for initialization
	void Start () {

	}

	public void showOverText(int id){
		string info = otherInfo.getInfo (id);
		GameManager.GetInstance().SetIsPassOver ();
		NewEventInterface.AddOnEvent(passBtn, Click);
		text.text = info.Replace("\\n", "\n");

		// Example: preferredHeight 600 gives 435 + 900 = 1335, which is scrolled in 1335 / 20 =
		// 66.75 seconds.
		height += text.preferredHeight + 100 + 200;
		print (text.preferredHeight);
		content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, height);
		tweener = content.DOLocalMoveY(height, height / speed, false).SetEase(Ease.Linear);
		// The button goes to minus the text height less 500, so a text height of 600 places it at
		// y -1100.
		passBtn.localPosition = new Vector2 (passBtn.localPosition.x, -text.preferredHeight - 500);
		passBtn.gameObject.SetActive (true);
		isStart = true;
	}
	void Click(Transform tr){
		if (tr == passBtn) {
			GameManager.GetInstance ().goHome ("office");
		}
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && tweener != null && isStart) {
			tweener.Kill ();
		}
		if (Input.GetMouseButtonUp (0)) {
			if (!isStart) {
				return;
			}
			if (tweener != null) {
				tweener.Kill ();
			}
			float distance = content.localPosition.y - height;
			distance = Mathf.Abs (distance);
			tweener = content.DOLocalMoveY(height, distance / speed, false).SetEase(Ease.Linear);
		}
	}
}
