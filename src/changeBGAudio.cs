/*
 * Plays music/ plus changeMusicPath as the main music and records that path in PlayerPrefs under
 * MainMuisc, on Start and on each re-enable.
 */
using UnityEngine;

public class changeBGAudio : MonoBehaviour
{
    public string changeMusicPath;
    bool isInit;
    private void OnEnable()
    {
        // The first OnEnable precedes Start, so this guard stops a double play.
        if (isInit == false)
        {
            return;
        }

        play();
    }
    // Use this for initialization
    void Start()
    {
        play();
        isInit = true;
    }

    void play()
    {
        PlayerPrefs.SetString("MainMuisc", "music/" + changeMusicPath);
        audioManager.GetInstance().PlayMainMuisc("music/" + changeMusicPath);
    }
}
