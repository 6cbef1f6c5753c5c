using UnityEngine;

public class hasShowNewPlayerTeach : baseGuizi
{
    // Use this for initialization
    void Start()
    {
        
        if (PlayerPrefs.GetInt("hasShowNewPlayerTeach", 0) == 0)
        {
            PlayerPrefs.SetInt("hasShowNewPlayerTeach", 1);
            onOpen();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
