/*
 * Pouring puzzle. While the selected object is named s1_chahu, Click(i) counts one pour into slot
 * i, shows anis[i] and blocks input for one second. OnEnable clears the counts and hides the
 * animations.
 */
using DG.Tweening;
using UnityEngine;

public class DaoshuiChaTuo : baseGuizi
{
    public int[] bs;
    public GameObject[] anis;


    public bool isCon = true;

    void Start()
    {

    }

    private void OnEnable()
    {
        base.OnEnable();
        isCon = true;
        for (int i = 0; i < anis.Length; i++)
        {
            anis[i].SetActive(false);

        }
        for (int i = 0; i < bs.Length; i++)
        {
            bs[i] = 0;

        }
    }

    private void Awake()
    {
        base.Awake();



    }

    public void Click(int i)
    {

        if (!isCon)
        {
            return;
        }

        GameObject go = gameSceneManager.instance.GetSelectOBJ();

        if (go == null)
        {
            return;
        }
        if (go.name == "s1_chahu")
        {
            isCon = false;
            Invoke("IsConTrue", 1f);
            bs[i]++;
            anis[i].SetActive(true);
            Check();
        }

    }
    public void Check()
    {
        // Opens only on exact counts 1, 2, 1, 3 for slots 0 to 3. A slot poured too often, such as
        // slot 0 reaching 2, cannot match again until the object is re-enabled.
        if (GetCanOp() && bs[0] == 1 && bs[1] == 2 && bs[2] == 1 && bs[3] == 3)
        {
            print(1);
            onOpen();
        }


    }

    public void IsConTrue()
    {
        isCon = true;

    }
}
