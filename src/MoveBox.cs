using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MoveBox : baseGuizi {

  // Start is called before the first frame update
  void Start() {

  }

  void OnEnable() {
    base.OnEnable();
  }

  void Awake() {
    base.Awake();

  }
}
