using UnityEngine;

public class RotbotClick : MonoBehaviour {
  // Start is called before the first frame update
  void Start() {
    NewEventInterface.AddOnEvent(transform, Click);
  }

  // Update is called once per frame
  void Update() {

  }

  void Click(Transform go) {
    if (go == transform) {
      transform.GetChild(0).gameObject.SetActive(true);
    }
  }
}
