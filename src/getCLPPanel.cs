using UnityEngine;

public class getCLPPanel : MonoBehaviour {

    public Transform itemRoot;
	// Use this for initialization
	void Start ()
    {

    }

    public void show(string clpName)
    {
        itemRoot.Find(clpName).gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
