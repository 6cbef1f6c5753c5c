/*
 * Code entry by clicks. Each button's name is appended to nowNum and circle turns. check keeps
 * nowNum only while it is a prefix of answer and clears it on a mismatch. Once all of answer has
 * been entered, it opens the puzzle if GetCanOp() allows.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class pic_ro1 : baseGuizi {
  public int btnCount;
  public List<Transform> btn;
  bool isOver;
  public float 每次旋转的角度;
  public Transform circle;
  public string answer;//答案
  public string nowNum;//当前字符串 
  // Start is called before the first frame update
  void Start() {
    for (int i = 0; i < btn.Count; i++) {
      NewEventInterface.AddOnEvent(btn[i], Click);
    }
  }

  private void OnEnable() {
    init();
  }
  void init() {
    transform.localScale = Vector3.one;
    circle.rotation = Quaternion.identity;
    nowNum = "";
  }

  public void Click(Transform go) {
    if (isOver) {
      return;
    }

    nowNum += go.name;
    audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

    // With a step of 30, a button named 6 turns circle to (6 - 4) * 30 - 360 = -300 degrees over
    // 0.8 s.
    circle.DOLocalRotate(new Vector3(0, 0, ((int.Parse(go.name) - 4) * 每次旋转的角度 - 360)), 0.8f);
    check();
  }

  void check() {
    for (int i = 0; i < nowNum.Length; i++) {
      if (i >= answer.Length || nowNum[i] != answer[i]) {
        nowNum = "";
        return;
      }
    }
    if (nowNum.Length == answer.Length) {
      print("success");
      success();
    }
  }

  void success() {
    if (GetCanOp()) {
      onOpen();
      isOver = true;
    }
  }

  // Update is called once per frame
  void Update() {

  }
}
