/*
 * On every enable, shows openItem only when the PlayerPrefs int "valueKey"+theKey is non-zero. A
 * missing key reads as 0 and hides it.
 */
using UnityEngine;

public class OpenHeidOBJ : baseGuizi {
	public int theKey;
	public Transform openItem;

	void OnEnable () {
		base.OnEnable();
		if(PlayerPrefs.GetInt("valueKey"+theKey, 0)==0)
			openItem.gameObject.SetActive(false);
		else
			openItem.gameObject.SetActive(true);
	}
}
