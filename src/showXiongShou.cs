/*
 * Shows child 0 on enable only when every event listed for the chosen page has a nonzero
 * PlayerPrefs entry. Each static pageNIsOK walks the values of its EventName_Npage enum and uses
 * each value's name as the key, so other code can test a page without an instance. A pageIndex of
 * 0 or outside 1 to 7 always hides the child.
 */
using System;
using UnityEngine;

public class showXiongShou : MonoBehaviour {
	public int pageIndex;
	// Use this for initialization
	void OnEnable () {
		if (check()) {
			transform.GetChild(0).gameObject.SetActive(true);
		}else{
			transform.GetChild(0).gameObject.SetActive(false);

		}
	}
	/// <summary>
	/// Maps pageIndex to the matching page check, and any value that matches none returns false.
	/// </summary>
	bool check(){
		if (pageIndex == 0) {
			return false;
		} else if (pageIndex == 1) {
			return page1IsOK ();
		} else if (pageIndex == 2) {
			return page2IsOK ();
		} else if (pageIndex == 3) {
			return page3IsOK ();
		} else if (pageIndex == 4) {
			return page4IsOK ();
		} else if (pageIndex == 5) {
			return page5IsOK ();
		} else if (pageIndex == 6) {
			return page6IsOK ();
		} else if (pageIndex == 7) {
			return page7IsOK ();
		}



		return false;
	}
	/// <summary>
	/// Missing keys read as 0, so one unset event fails the page, while an enum with no values
	/// passes.
	/// </summary>
	public static bool page1IsOK () {
		foreach (EventName_1page deadName in Enum.GetValues(typeof(EventName_1page))) {

			// The keys are the enum member names, so renaming a member leaves its saved flag
			// unread.
			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
	public static bool page2IsOK () {
		foreach (EventName_2page deadName in Enum.GetValues(typeof(EventName_2page))) {

			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
	public static bool page3IsOK () {
		foreach (EventName_3page deadName in Enum.GetValues(typeof(EventName_3page))) {

			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
	public static bool page4IsOK () {
		foreach (EventName_4page deadName in Enum.GetValues(typeof(EventName_4page))) {

			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
	public static bool page5IsOK () {
		foreach (EventName_5page deadName in Enum.GetValues(typeof(EventName_5page))) {

			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
	public static bool page6IsOK () {
		foreach (EventName_6page deadName in Enum.GetValues(typeof(EventName_6page))) {

			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
	public static bool page7IsOK () {
		foreach (EventName_7page deadName in Enum.GetValues(typeof(EventName_7page))) {

			if (PlayerPrefs.GetInt (deadName.ToString (), 0) == 0) {
				return false;
			}
		}

		return true;
	}
}
