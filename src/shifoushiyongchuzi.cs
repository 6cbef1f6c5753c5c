/*
 * Calls onOpen when the "click" child is clicked while the selected object's name is one of
 * useItems. Nothing is consumed or saved, so every such click calls it again.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class shifoushiyongchuzi : baseGuizi
{
    private Transform click_btn;

    [Header("使用道具的名字")]
    public string[] useItems;

    public bool IsButtonClick;
    ArrayList useList = new ArrayList();

    void Start()
    {
        click_btn = transform.Find("click");
        // With IsButtonClick a Button is added if missing and the handler binds to its click;
        // otherwise the plain binding is used.
        if (IsButtonClick == true)
        {
            if (click_btn.GetComponent<Button>() == null)
            {
                click_btn.gameObject.AddComponent<Button>();
            }
            NewEventInterface.AddOnEvent(click_btn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(click_btn, Click);
        }
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
        }
    }


    void Click(Transform tr)
    {
        if (tr == click_btn)
        {
            GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (seleOBJ != null && useList.Contains(seleOBJ.name))
            {

                onOpen();
            }
        }
    }
}
