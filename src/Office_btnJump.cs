using DG.Tweening;
using UnityEngine;

public class Office_btnJump : MonoBehaviour {

  // Start is called before the first frame update
  void Start() {
    btn_OriPos = this.transform.localPosition;
    JumpBtn();
  }

  // Update is called once per frame
  void Update() {

  }
  Vector3 btn_OriPos;
  void JumpBtn() {
    this.transform.DOLocalJump(btn_OriPos, 5, 1, 1.2f).SetLoops(-1, LoopType.Yoyo);
  }

}
