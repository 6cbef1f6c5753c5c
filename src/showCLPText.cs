/*
 * Fills a text from otherInfo by id, sizes the content to fit, and scrolls it upward at a constant
 * speed. Pressing stops the scroll, releasing resumes it, and the close control destroys the
 * panel. Update ignores releases until showOverText sets isStart.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
public class showCLPText : MonoBehaviour {
	public Transform content;
	public Transform close;
	public Text text;
	Tweener tweener;
	bool isStart;
	float targetPos;
	float height = 415;
	public float speed = 25.0f;
	// Use this for initialization
	void Start () {

	}

	public void showOverText(int id){
		string info = otherInfo.getInfo (id);
		NewEventInterface.AddOnEvent(close, Click);
		text.text = info.Replace("\\n", "\n");

		// Example: preferredHeight 600 gives 415 + 700 = 1115, which is scrolled in 1115 / 25 =
		// 44.6 seconds.
		height += text.preferredHeight + 100;
		print (text.preferredHeight);
		content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, height);
		tweener = content.DOLocalMoveY(height, height / speed, false).SetEase(Ease.Linear);
		isStart = true;
	}
	void Click(Transform tr){
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		Destroy (gameObject);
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
			// The duration scales with the remaining distance so the resumed speed is unchanged:
			// at y 500, 615 remain, taking 24.6 seconds.
			float distance = content.localPosition.y - height;
			distance = Mathf.Abs (distance);
			tweener = content.DOLocalMoveY(height, distance / speed, false).SetEase(Ease.Linear);
		}
	}
}
