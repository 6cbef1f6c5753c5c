/*
 * Each Click hides all gos and shows the next one, cycling through every entry except the last.
 * Clicks 99 to 101 show the last one instead, and onOpen runs whenever gos[3] ends up visible.
 */
using UnityEngine;

public class DianjiHuanTu : baseGuizi
{
    public GameObject[] gos;

    public int index;

    public int clickAmout;
  
    void Start()
    {

    }


    public void Click()
    {
        clickAmout++;
        for (int i = 0; i < gos.Length; i++)
        {
            gos[i].SetActive(false);
        }
        if (clickAmout >= 99 && clickAmout <= 101)
        {
            gos[gos.Length - 1].SetActive(true);

        }
        else
        {
            // index wraps after gos.Length-2. With four gos and index 0, clicks show 1, 2, 0, so
            // gos[3] appears only on clicks 99 to 101.
            if (index + 1 <= gos.Length - 2)
            {
                index++;
            }
            else
            {
                index = 0;
            }
            gos[index].SetActive(true);


        }
        if (gos.Length > 3 && gos[3].activeSelf)
        {
            onOpen();
        }



    }
}
