/*
 * Each time the object is enabled, plays the named track from "music/" as main music.
 */
using UnityEngine;

public class ChangeBackgroundMusic : MonoBehaviour {
    public string musicName;
    void OnEnable () {
        audioManager.GetInstance().PlayMainMuisc("music/" + musicName);
    }
	
}
