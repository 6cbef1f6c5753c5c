/*
 * Shows the achievements panel. Awake pops the root in, wires close and sets the title. Then
 * initChild marks each entry under Content as earned or not and fills in its description.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CJPanel : MonoBehaviour {

    Transform close_btn1;
    Transform root;
    Transform Content;
    Text TitleText;
    public CJPanel()
    {
      
    }
    void Awake()
    {
        root = transform.Find("root");
        Content = root.Find("Scroll View/Viewport/Content");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = transform.Find("root/close");
        TitleText = transform.Find("root/biaoti").GetComponent<Text>();
        NewEventInterface.AddOnEvent(close_btn1,onClick);
        TitleText.text = otherInfo.getInfo(35);
        initChild();
    }
    void initChild()
    {
        for(int i = 0; i < Content.childCount; i++)
        {
            // Child index i is also the achievement index, and it offsets the otherInfo text from
            // 28; for example, child 2 reads entry 30.
            if (WRText.instance.GetInfo(i))
            {
                // Only one icon is switched on here, and the other is left as the prefab set it.
                Content.GetChild(i).Find("icon/1").gameObject.SetActive(true);
            }
            else
            {
                Content.GetChild(i).Find("icon/2").gameObject.SetActive(true);
            }
            Content.GetChild(i).Find("miaoshu").GetComponent<Text>().text = otherInfo.getInfo(28 + i);
        }
    }
    public void onClick(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
     
        // Any other transform only plays the sound.
        if (tr == close_btn1)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(delegate
            {
                GameObject.Destroy(gameObject);
            });
        }
     
        
    }
    // Update is called once per frame
    void Update () {
	
	}
}
