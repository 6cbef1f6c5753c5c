/*
 * Rotation lock with two buttons and three counters in star, compared with ans after every click.
 * btn[0] steps star[0] until btn[1] has been pressed once, and steps star[2] after that. btn[1]
 * steps star[1] and turns rotateOBJ the other way. A full match hides the object by setting its
 * scale to zero and calls onOpen when GetCanOp() allows. OnEnable resets the counters, turnedBack
 * and rotateOBJ's start angle.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class pic_ro2 : baseGuizi {
  public int btnCount;
  public List<Transform> btn;
  public List<int> star;
  public List<int> ans;
  bool isOver;
  public float 每次旋转的角度;
  public Transform rotateOBJ;
  float rotateZ;
  bool turnedBack;
  // Start is called before the first frame update
  void Start() {
    for (int i = 0; i < btn.Count; i++) {
      NewEventInterface.AddOnEvent(btn[i], Click);
    }
  }
  private void OnEnable() {
    turnedBack = false;
    rotateOBJ.rotation = Quaternion.Euler(new Vector3(0, 0, -84.33f));
    star[0] = 0;
    star[1] = 0;
    star[2] = 0;
  }
  void init() {
    for (int i = 0; i < btn.Count; i++) {
      btn[i].transform.localRotation = Quaternion.Euler(0, 0, star[i] * 每次旋转的角度);
    }

  }


  public void Click(Transform tr) {
    if (isOver) {
      return;
    }
    audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
    rotateZ = rotateOBJ.eulerAngles.z;
    if (tr == btn[0]) {
      if (turnedBack) {
        star[2]++;
        // A counter wraps to 0 once its turns make a full circle: with a 45 degree step, the
        // eighth click gives 360 and resets it.
        if (star[2] * 每次旋转的角度 >= 360 || star[2] * 每次旋转的角度 <= -360) {
          star[2] = 0;
        }
        rotateOBJ.DOLocalRotate(new Vector3(0, 0, rotateZ + 每次旋转的角度), 0.2f);
      }
      else {
        star[0]++;
        if (star[0] * 每次旋转的角度 >= 360 || star[0] * 每次旋转的角度 <= -360) {
          star[0] = 0;
        }
        rotateOBJ.DOLocalRotate(new Vector3(0, 0, rotateZ + 每次旋转的角度), 0.2f);
      }

    }
    if (tr == btn[1]) {
      star[1]++;
      if (star[1] * -每次旋转的角度 >= 360 || star[1] * -每次旋转的角度 <= -360) {
        star[1] = 0;
      }
      rotateOBJ.DOLocalRotate(new Vector3(0, 0, rotateZ - 每次旋转的角度), 0.2f);
      turnedBack = true;
    }

    check();


  }

  void check() {
    // ans must have at least as many entries as star.
    for (int i = 0; i < star.Count; i++) {
      if (star[i] != ans[i]) {
        return;
      }
    }
    print("success");
    success();
  }
  void success() {
    if (GetCanOp()) {
      transform.localScale = Vector3.zero;
      onOpen();
      isOver = true;
    }
  }

  // Update is called once per frame
  void Update() {

  }
}
