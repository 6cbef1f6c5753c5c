/*
 * Runs a debug item grant. The ok button plays a sound, grants one of the item named in the input
 * through gameSceneManager, and then shrinks and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class DBug_getitem : MonoBehaviour {

    Transform ok_btn;
    Transform root;
    InputField input;
    // Use this for initialization
    void Awake()
    {
        root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        ok_btn = transform.Find("root/ok");
        input = root.Find("InputField").GetComponent<InputField>();
        NewEventInterface.AddOnEvent(ok_btn, Click);
    }
      public  void Click(Transform tr)
        {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // With empty input or no scene manager, the grant is skipped but the panel still closes.
        if (gameSceneManager.instance != null && input.text != string.Empty)
        {
            gameSceneManager.instance.getItem(null, input.text, 1);
        }
            root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(delegate
        {
            GameObject.Destroy(gameObject);
        });
    }
    // Update is called once per frame
    void Update () {
	    
	}
}
