/*
 * Shows one language variant of a UI element. Start hides every child, then activates the child
 * named "cn" for any Chinese setting, "jp" for Japanese and "en" for everything else.
 */
using UnityEngine;

public class langue_change : MonoBehaviour {

	// Use this for initialization
	void Start () {

        for (int i = 0; i < transform.childCount; i++)
        {
            Util.SetActive(transform.GetChild(i).gameObject, false);
        }

        string type = string.Empty;
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.ChineseSimplified):
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseTraditional):
                type = "cn";
               break;
            case (SystemLanguage.Japanese):
            type = "jp";
                break; 
            default:
                type = "en";break;




        }

        // A child with the chosen name must exist: otherwise Find returns null and .gameObject
        // throws.
        Util.SetActive(transform.Find(type).gameObject, true);
    }
}
