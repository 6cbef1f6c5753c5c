using DG.Tweening;
using UnityEngine;

public class RobotBubble : MonoBehaviour {
  private void OnEnable() {
    transform.DOScale(1, 0.3f).OnComplete(() => {
      transform.DOScale(1, 0.6f).OnComplete(() => {
        transform.DOScale(0, 0.1f).OnComplete(() => {
          this.gameObject.SetActive(false);
        });
      });
    });

  }
  // Start is called before the first frame update
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }

}
