/*
 * Fills its Text on Start with the otherInfo entry for the textID set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextShow : MonoBehaviour {
	public int textID;
	// Use this for initialization
	void Start () {
		GetComponent<Text>().text = otherInfo.getInfo(textID);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
