/*
 * Shows child 0 only when SQLManager returns 1 for the three ids in checkinfo, and checks again on
 * every enable.
 */
using UnityEngine;

public class showIcon : MonoBehaviour {
	public string checkinfo;
	void OnEnable () {
		// An empty value falls back to a default, and any value must be three comma-separated
		// integers or int.Parse throws.
		if (checkinfo == string.Empty) {
			checkinfo = "1,13,13";
		}
		string[] checkStr = checkinfo.Split(',');
		int isOver = SQLManager.GetInstance ().GetOverGuiZi (int.Parse (checkStr [0]), int.Parse (checkStr [1]), int.Parse (checkStr [2]));
		if (isOver == 1) {
			transform.GetChild (0).gameObject.SetActive (true);
		} else {
			transform.GetChild (0).gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
