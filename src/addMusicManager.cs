using UnityEngine;

public class addMusicManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        if(audioManager.GetInstance()==null)
        {
            gameObject.AddComponent(typeof(audioManager));

        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
