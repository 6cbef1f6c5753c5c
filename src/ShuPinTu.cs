/*
 * Tile puzzle: each tap turns a tile a quarter turn clockwise and selects it, and AnsClick swaps
 * the selected tile for its answer piece once it is upright. When every answer piece shows, onOpen
 * runs if GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShuPinTu : baseGuizi
{
    public Transform[] btns;
    public Transform[] anss;

    public int selectIndex;
    void OnEnable()
    {
        Init();
    }

    void Init()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].transform.Rotate(new Vector3(0, 0, Random.Range(1, 4) * -90));
            btns[i].GetComponent<Shadow>().enabled = false;
        }
    }

    public void BtnClick(int index)
    {
        btns[selectIndex].GetComponent<Shadow>().enabled = false;
        btns[index].Rotate(new Vector3(0, 0, -90));
        btns[index].GetComponent<Shadow>().enabled = true;
        selectIndex = index;

    }
    public void AnsClick()
    {
        // rotation.z is the world quaternion's z, not degrees. Upright gives 0 and passes, while a
        // quarter turn gives about -0.71 × 360 ≈ -255 and fails.
        if (Mathf.Abs(btns[selectIndex].rotation.z*360)<=20)
        {
            btns[selectIndex].gameObject.SetActive(false);
            anss[selectIndex].gameObject.SetActive(true);
        }

        for (int i = 0; i < anss.Length; i++)
        {
            if (!anss[i].gameObject.activeSelf)
                return;
        }

        if (GetCanOp())
        {
            onOpen();
        }
    }
}
