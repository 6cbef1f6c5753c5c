/*
 * Runs a ball-rotation puzzle on two arrays of transforms, zuoTrRoot and youTrRoot. Slot positions
 * are children of "pos" named by number: zuoTrRoot[i] sits at slot i+1 and youTrRoot[i] at slot
 * i+7. Button 1 rotates zuoTrRoot and button 3 rotates youTrRoot by one place, and every ball in
 * that array then tweens to its new slot. Button 2 swaps the balls at slots 4 and 7. After each
 * press, check compares ball names with slot numbers, and a full match opens the puzzle once if
 * GetCanOp allows.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
public class g5_game_qiu : baseGuizi
{
    /// <summary>
    /// Array order is the current arrangement. Each ball must be named after the slot it belongs in
    /// for check to pass.
    /// </summary>
    public Transform[] zuoTrRoot;
    public Transform[] youTrRoot;


    private Transform posRoot;

    private Transform btn1;
    private Transform btn2;
    private Transform btn3;

    bool isOver;
    bool isInit;
    void Start()
    {
        posRoot = transform.Find("pos");
        btn1 = transform.Find("btn/1");
        btn2 = transform.Find("btn/2");
        btn3 = transform.Find("btn/3");

        NewEventInterface.AddOnEvent(btn1, Click);
        NewEventInterface.AddOnEvent(btn2, Click);
        NewEventInterface.AddOnEvent(btn3, Click);

        init();
        isInit = true;
    }

    void OnEnable()
    {
        if (!isInit)
        {
            return;
        }
        // Re-enabling snaps each ball straight to its slot in the current array order. This
        // completes any layout a tween had not finished and keeps the arrangement.
        init();
    }

    void init()
    {
        for (int i = 0; i < zuoTrRoot.Length; i++)
        {
            zuoTrRoot[i].localPosition = posRoot.Find((i + 1) + string.Empty).localPosition;
        }
        for (int i = 0; i < youTrRoot.Length; i++)
        {
            youTrRoot[i].localPosition = posRoot.Find((i + 7) + string.Empty).localPosition;
        }
    }

    void change(Transform tr)
    {
        Transform[] balls = null;
        if (tr == btn1)
        {
            balls = zuoTrRoot;
        }
        else if (tr == btn3)
        {
            balls = youTrRoot;
        }
        // This is a rotation by one, with rotated[i] = balls[i+1] and the last entry taking
        // balls[0]; balls A,B,C,D become B,C,D,A, so A moves from slot 1 to slot 4.
        Transform[] rotated = new Transform[balls.Length];

        for (int i = 0; i < balls.Length; i++)
        {
            if (i + 1 == balls.Length)
            {
                rotated[i] = balls[0];
            }
            else
            {
                rotated[i] = balls[i + 1];
            }
        }
        if (tr == btn1)
        {
            zuoTrRoot = rotated;
        }
        else if (tr == btn3)
        {
            youTrRoot = rotated;
        }
        move(tr);
    }

    void move(Transform tr)
    {
        if (tr == btn1)
        {
            for (int i = 0; i < zuoTrRoot.Length; i++)
            {
                zuoTrRoot[i].DOLocalMove(posRoot.Find((i + 1) + string.Empty).localPosition, 0.2f, false);
            }
        }
        else if (tr == btn3)
        {
            for (int i = 0; i < youTrRoot.Length; i++)
            {
                youTrRoot[i].DOLocalMove(posRoot.Find((i + 7) + string.Empty).localPosition, 0.2f, false);
            }
        }

    }

    void change2()
    {
        // Swaps the fourth zuoTrRoot entry (slot 4) with the first youTrRoot entry (slot 7), which
        // lets balls pass between the arrays. zuoTrRoot needs at least four entries.
        Transform zuoBall = zuoTrRoot[3];
        Transform youBall = youTrRoot[0];
        zuoTrRoot[3] = youBall;
        youTrRoot[0] = zuoBall;
        zuoTrRoot[3].DOLocalMove(posRoot.Find("4").localPosition, 0.2f, false);
        youTrRoot[0].DOLocalMove(posRoot.Find("7").localPosition, 0.2f, false);
    }

    bool check()
    {
        for (int i = 0; i < zuoTrRoot.Length; i++)
        {
            // The puzzle is solved when each ball's name equals its slot number, e.g. zuoTrRoot[0]
            // is named "1" and youTrRoot[0] is named "7".
            if (zuoTrRoot[i].name != (i + 1) + string.Empty)
            {
                return false;
            }
        }
        for (int i = 0; i < youTrRoot.Length; i++)
        {
            if (youTrRoot[i].name != (i + 7) + string.Empty)
            {
                return false;
            }
        }
        return true;
    }

    void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        if (tr == btn1)
        {
            change(tr);
        }
        else if (tr == btn2)
        {
            change2();
        }
        else if (tr == btn3)
        {
            change(tr);
        }

        // This reads array order only, so it runs before the 0.2 s tweens end. isOver then ignores
        // every later press.
        if (check() && GetCanOp())
        {
            onOpen();
            isOver = true;
        }
    }





}
