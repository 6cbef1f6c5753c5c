/*
 * Shows successTR and hides noTR when SQLManager records the given guizi as finished, and does the
 * reverse otherwise.
 */
using UnityEngine;

public class tiaojiansele : MonoBehaviour {
    public string 条件;

    public Transform successTR;
    public Transform noTR;

    void OnEnable() {
        // 条件 is "level,scene,guizi", for example "2,1,3"; a stored value below 1 counts as not
        // finished.
        string[] tj = 条件.Split(',');

        int lv = int.Parse(tj[0]);
        int sc = int.Parse(tj[1]);
        int gz = int.Parse(tj[2]);

        if (SQLManager.GetInstance().GetOverGuiZi(lv, sc, gz)<1) {
            successTR.gameObject.SetActive(false);
            noTR.gameObject.SetActive(true);
        } else {
            successTR.gameObject.SetActive(true);
            noTR.gameObject.SetActive(false);
        }
	}
}
