/*
 * On enable, shows 1000 plus the saved deadTimer count, for example 1003 when it is 3. It reveals
 * gotohome after a timer of 4, and a click on gotohome sets level 122 and loads the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class showTip_over : MonoBehaviour {
	Transform gotohome;
	// Use this for initialization
	void OnEnable () {
		gotohome = transform.Find ("gotohome");
		NewEventInterface.AddOnEvent (gotohome, click);
		int deadTimer = PlayerPrefs.GetInt ("deadTimer", 0);

		transform.Find("Text").GetComponent<Text> ().text = (1000 + deadTimer) + string.Empty;

		timerManager.GetInstance ().addTimer (4, (id, obj) => {
			gotohome.gameObject.SetActive(true);
		});
	}
	
	void click (Transform tr) {
		GameManager.cur_level = 122;
		Application.LoadLevelAsync ("loading");
	}
}
