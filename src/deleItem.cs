/*
 * Makes the attached Text opaque, fades it out over four seconds, and destroys the object when
 * that tween is killed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 删除大转盘掉落物
/// </summary>
public class deleItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Text tt = this.GetComponent<Text>();
		tt.DOFade(1,0);
		tt.DOFade(0,4).OnKill(heidText);
	}

	void heidText()
	{
		try {
			DestroyImmediate(gameObject);
		}catch {
			
		}
	}
}
