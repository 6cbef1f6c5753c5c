/*
 * On the first run only, loads the "adTip" prefab under Canvas_ui/Root and sets a PlayerPrefs flag
 * so later starts skip it.
 */
using UnityEngine;
using DG.Tweening;

public class showADTip : MonoBehaviour
{

    void Start()
    {
        if (PlayerPrefs.GetInt("showADTip", 0) == 0)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/adTip", GameObject.Find("Canvas_ui/Root").transform);
            PlayerPrefs.SetInt("showADTip", 1);
        }
    }

    void Update()
    {

    }
}
