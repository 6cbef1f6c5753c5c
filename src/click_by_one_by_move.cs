/*
 * Checks a button-press code like the other sequence puzzles. Answerstr's comma-separated numbers
 * must be pressed in order, and each pressed button also bobs up and back down. A wrong press
 * restarts the sequence, and the full sequence opens once if GetCanOp allows.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class click_by_one_by_move : baseGuizi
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
        if (isOver)
        {
            return;
        }
        init();
    }
    /// <summary>
    /// Ignores all presses once solved, including the bounce animation.
    /// </summary>
    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }
        // Moves the button up to local Y 98 in 0.2 s. The OnKill callback fires when that tween
        // ends and brings it back to -21, so the button's resting height must be -21.
        go.transform.DOLocalMoveY(98, 0.2f).OnKill(() =>
          {
              go.transform.DOLocalMoveY(-21, 0.2f);

          });
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Only names "0" to "9" reach check, and every branch does the same thing. A button with
        // any other name still bounces and plays the sound but leaves progress unchanged.
        if (go.name == "1")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "2")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "3")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "4")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "5")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "6")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "7")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "8")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "9")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
        else if (go.name == "0")
        {
            if (check(go.name))
            {
                return;
            }
            init();
        }
    }
    /// <summary>
    /// Returns true for a correct press with more to come. It returns false for a wrong press or
    /// the final press, and Click1 then resets the index to 0. With "2,0,5", presses 2 and 0
    /// advance the index, and 5 opens the puzzle.
    /// </summary>
    bool check(string numb)
    {
        if (int.Parse(st[index]) == int.Parse(numb))
        {
            if (index == st.Length - 1)
            {
                // isOver is set only when GetCanOp allowed onOpen, so a finished but blocked
                // sequence can be entered again.
                print(11);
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
