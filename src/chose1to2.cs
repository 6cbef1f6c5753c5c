/*
 * On each enable, hides every entry of seleRoot and shows one picked at random.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class chose1to2 : baseGuizi
{
    public Transform[] seleRoot;
    void OnEnable()
    {
        base.OnEnable();
        for (int i = 0; i < seleRoot.Length; i++)
        {
            seleRoot[i].gameObject.SetActive(false);
        }
        // Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
        // chosen.
        int indeR = Random.Range(0, seleRoot.Length);
        seleRoot[indeR].gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
