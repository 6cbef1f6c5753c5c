/*
 * Drags draging_image along x. Each drag event maps the pointer into the parent's local space and
 * places the image there, with y held at 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 移动背景
/// </summary>
public class Office_BGMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

  public GameObject draging_image;
  private Vector2 mousePos;
  // Start is called before the first frame update
  void Start() {

  }

  public void OnBeginDrag(PointerEventData eventData) {
    mousePos = draging_image.GetComponent<Image>().rectTransform.anchoredPosition;
  }

  public void OnDrag(PointerEventData eventData) {
    if (draging_image != null) {
      Vector2 localPos;
      RectTransformUtility.ScreenPointToLocalPointInRectangle(draging_image.transform.parent as RectTransform, eventData.position, eventData.pressEventCamera, out localPos);

      // Only the right side is bounded: a pointer x of 900 puts the image at 700, while -300 is
      // used as it is.
      if (localPos.x < 700f) {
        draging_image.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(localPos.x, 0);
      }
      else {
        draging_image.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(700f, 0);
      }

    }
  }

  public void OnEndDrag(PointerEventData eventData) {

  }

  private void ObjFollowMouse(PointerEventData eventData) {


  }

}
