/*
 * Checks a button-press code whose progress is shown on the buttons. Each correct press lights
 * child 0 of the pressed button, and a wrong press clears every light in btns and restarts.
 * Pressing the full comma-separated sequence from Answerstr opens once.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class click_by_one_by1 : baseGuizi
{
    public string Answerstr;
    string nextNumb;
    int index;
    string[] st;
    bool isOver;

    /// <summary>
    /// Buttons whose first child serves as the lit indicator; init hides all of them.
    /// </summary>
    public GameObject[] btns;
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
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    void OnEnable()
    {
        base.OnEnable();
        if(isOver)
        {
            return;
        }
        init();
    }
    public void Click1(GameObject go)
    {
        if(isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Only correct, non-final presses light up; the final press returns false, so init clears
        // every light.
        if (check(go.name))
        {
            go.transform.GetChild(0).gameObject.SetActive(true);
            return;
        }
        init();
    }
    /// <summary>
    /// Compares the pressed button's name with the expected number at index. With "1,3,2", presses
    /// 1 and 3 light up and advance the index, and pressing 2 opens the puzzle.
    /// </summary>
    bool check(string numb)
    {
        if (int.Parse(st[index]) == int.Parse(numb))
        {
            if(index==st.Length-1)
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
