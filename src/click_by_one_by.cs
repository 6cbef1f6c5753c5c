/*
 * Checks a button-press code. Answerstr holds comma-separated numbers that must be pressed in
 * order, matched against each button's name. A wrong press restarts from the first number, and
 * completing the sequence opens once.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class click_by_one_by : baseGuizi
{
    public string Answerstr;
    string nextNumb;
    int index;
    string[] st;

    bool isOver;
    // Start is called before the first frame update
    void Start()
    {
        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }
    }
    void init()
    {
        index = 0;
    }
    void OnEnable()
    {
        base.OnEnable();
        // Progress resets on every enable until the code has been solved.
        if (isOver)
        {
            return;
        }
        init();
    }
    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (check(go.name))
        {
            return;
        }
        init();
    }
    /// <summary>
    /// Returns true only for a correct press that still has more to come. A wrong press returns
    /// false, so Click1 resets the index. With "3,1,4", pressing 3 and then 1 advances the index to
    /// 2, pressing 4 opens, and the final false also resets the index.
    /// </summary>
    bool check(string numb)
    {
        if (int.Parse(st[index]) == int.Parse(numb))
        {
            if (index == st.Length - 1)
            {
                print(11);
                Debug.Log(GetCanOp());
                if (GetCanOp())
                {
                    onOpen();
                    isOver = true;
                }

                return false;
            }
            else
            {
                index++;
                return true;

            }


        }
        else
        {
            return false;

        }
    }

}
