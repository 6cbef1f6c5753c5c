/*
 * Runs a name-matching game over the buttons in btns. A click shows the button's first child, and
 * after that the button is compared with the stored curBtn. If the name is the same but the object
 * differs, both buttons are locked and show their second child; otherwise the click becomes the
 * new curBtn. OnEnable unlocks every button, and Check calls onOpen once no button still accepts
 * raycasts and GetCanOp() allows it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LianLianKan : baseGuizi {
  public Transform[] btns;
  public Transform border;
  Transform curBtn;

  // Start is called before the first frame update
  void Start() {
    for (int i = 0; i < btns.Length; i++) {
      NewEventInterface.AddOnEvent(btns[i], Click);
    }

  }

  void OnEnable() {
    for (int i = 0; i < btns.Length; i++) {
      btns[i].GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
      btns[i].GetChild(1).gameObject.SetActive(false);
    }
  }

  void Click(Transform go) {
    Debug.Log("go:  " + go.name);

    // Child 0 grows over 0.2 s, stays for 2 s, then collapses to zero scale, and only then is the
    // match decided.
    go.GetChild(0).DOScale(1f, 0.2f).OnComplete(() => {
      go.GetChild(0).DOScale(1f, 2).OnComplete(() => {
        go.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        if (curBtn != null && go.name == curBtn.name && go != curBtn) {
          go.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
          curBtn.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;

          go.GetChild(1).gameObject.SetActive(true);
          curBtn.GetChild(1).gameObject.SetActive(true);
          Debug.Log("curBtn:  " + curBtn.name);
        } else {
          curBtn = go;
        }


        Check();
      });
    });

  }

  // Update is called once per frame
  void Update() {

  }

  /// <summary>
  /// 检查全部点亮
  /// </summary>
  void Check() {
    bool allMatched = true;

    for (int i = 0; i < btns.Length; i++) {
      if (btns[i].GetComponent<UnityEngine.UI.Image>().raycastTarget == true) {
        allMatched = false;
      }
    }
    if (allMatched && GetCanOp()) {
      onOpen();

    }
  }
}
