/*
 * When the pointer enters a PW-tagged object, this flips which of its first two children is
 * active, so repeated entries toggle it, and then calls Check on the HuaDongPW component of its
 * grandparent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// <para>TD:  20200217</para>
/// <para> NAME: PW_box </para>
/// <para>DESC:  滑动结束后检测 PW是否点亮</para>
/// </summary>
public class PW_box : MonoBehaviour, IPointerEnterHandler {

  public void OnPointerEnter(PointerEventData eventData) {

    Transform curGo = transform;
    if (curGo.tag == "PW") {
      Debug.Log(curGo.name);
      if (curGo.GetChild(0).gameObject.activeSelf) {
        curGo.GetChild(0).gameObject.SetActive(false);
        curGo.GetChild(1).gameObject.SetActive(true);
      }
      else {
        curGo.GetChild(0).gameObject.SetActive(true);
        curGo.GetChild(1).gameObject.SetActive(false);
      }
      transform.parent.parent.GetComponent<HuaDongPW>().Check();
    }
  }
}
