using UnityEngine;

public class lookBoos4 : MonoBehaviour {
    // Use this for initialization
    void Start() {
        PlayerPrefs.SetInt( "lookBoos4", 1 );
    }

    void Update() {}
}
