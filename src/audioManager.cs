/*
 * Plays the game's sounds: one looping source for the main music and one for sound effects, each
 * with its own volume remembered in PlayerPrefs. Clips are loaded from Resources by path. The
 * manager is added by addMusicManager and kept across scene loads; GetInstance returns null until
 * then.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{
    private static audioManager instance;
    private AudioSource mainMusic;
    private AudioSource soundEffect;

    public static audioManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        mainMusic = gameObject.AddComponent<AudioSource>();
        mainMusic.loop = true;
        mainMusic.volume = GetVolume(true);
        soundEffect = gameObject.AddComponent<AudioSource>();
        soundEffect.volume = GetVolume(false);
    }

    public void PlaySoundEffect(string path)
    {
        soundEffect.clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        soundEffect.Play();
    }

    public void PlayMainMuisc(string path)
    {
        mainMusic.clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        mainMusic.Play();
    }

    public float GetVolume(bool isMain)
    {
        return PlayerPrefs.GetFloat(isMain ? "mainVolume" : "effectVolume", 1f);
    }

    public void SetVolume(float volume, bool isMain)
    {
        PlayerPrefs.SetFloat(isMain ? "mainVolume" : "effectVolume", volume);
        (isMain ? mainMusic : soundEffect).volume = volume;
    }
}
