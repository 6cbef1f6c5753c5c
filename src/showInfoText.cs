/*
 * Sets its Text from otherInfo on Start. It picks id 38 or 39 from the object's name and otherwise
 * keeps the inspector infoID.
 */
using UnityEngine;
using UnityEngine.UI;
public class showInfoText : MonoBehaviour {
	public int infoID;
	// Use this for initialization
	void Start () {
		
		if (transform.name == "Text_证物") {
			
			infoID = 38;

		} else if (transform.name == "Text_线索") {
			infoID = 39;
		}
		GetComponent<Text>().text = otherInfo.getInfo(infoID);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
