/*
 * Places one reused litter object at the tapped point and walks robot1 to it with a DOTween move
 * timed by distance, while robot2 only copies robot1's facing and pose. Poses are children 0, 1
 * and 2 of each robot, with one active at a time, and robot1's child 3 is a popup played after
 * pickup. A tap counts only while nowlaji is null and that popup is hidden.
 */
using UnityEngine;
using DG.Tweening;
public class RobotGame : MonoBehaviour
{
    public GameObject robot1;
    public GameObject robot2;
    public GameObject laji;
    public Transform ljs;

    public GameObject nowlaji;

    public bool isS;
    /// <summary>
    /// World units per second, and it must be above zero because RBTOn divides by it; at 0.1, a
    /// 1.5-unit walk takes 15 s.
    /// </summary>
    public float speed= 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void LajiCreatClick()
    {
        if (nowlaji == null && robot1.transform.GetChild(3).gameObject.activeSelf == false)
        {
            var screen = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The one laji object is reused, not copied, and it keeps its own z.
            nowlaji = laji;
            nowlaji.transform.position= new Vector3(screen.x, screen.y, laji.transform.position.z);
            nowlaji.SetActive(true);

            // These are robot minus litter. x > 0 means the litter lies left of the robot (flip to
            // -1), and y < 0 means it lies above (pose 2 after 0.2 s). If either difference is
            // exactly 0, no branch runs and facing and pose stay as they were, though the move
            // still starts.
            var x = robot1.transform.position.x - nowlaji.transform.position.x;
            var y = robot1.transform.position.y - nowlaji.transform.position.y;
            Invoke("RBTOn", 0.3f);
            if (x > 0 && y > 0)///左下
            {
                robot1.transform.localScale = new Vector3(-1, 1, 1);
                robot2.transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (x < 0 && y < 0)//右上
            {
                robot1.transform.localScale = new Vector3(1, 1, 1);
                robot2.transform.localScale = new Vector3(1, 1, 1);
                isS = true;
                Invoke("BQS", 0.2f);
            }
            else if (x < 0 && y > 0)//右下
            {
                robot1.transform.localScale = new Vector3(1, 1, 1);
                robot2.transform.localScale = new Vector3(1, 1, 1);
            }
            else if (x > 0 && y < 0)//左上
            {
                robot1.transform.localScale = new Vector3(-1, 1, 1);
                robot2.transform.localScale = new Vector3(-1, 1, 1);
                isS = true;
                Invoke("BQS", 0.2f);
            }
        }

    }

    void BQZero()
    {
        robot1.transform.GetChild(0).gameObject.SetActive(true);
        robot1.transform.GetChild(1).gameObject.SetActive(false);
        robot1.transform.GetChild(2).gameObject.SetActive(false);

        robot2.transform.GetChild(0).gameObject.SetActive(true);
        robot2.transform.GetChild(1).gameObject.SetActive(false);
        robot2.transform.GetChild(2).gameObject.SetActive(false);
    }

    void BQS()
    {
        robot1.transform.GetChild(0).gameObject.SetActive(false);
        robot1.transform.GetChild(1).gameObject.SetActive(false);
        robot1.transform.GetChild(2).gameObject.SetActive(true);

        robot2.transform.GetChild(0).gameObject.SetActive(false);
        robot2.transform.GetChild(1).gameObject.SetActive(false);
        robot2.transform.GetChild(2).gameObject.SetActive(true);
    }


    void RBTOn()
    {
        var distan = Vector2.Distance(robot1.transform.position, nowlaji.transform.position);
        var time = distan / speed;
        var t = new Vector3(nowlaji.transform.localPosition.x, nowlaji.transform.localPosition.y, robot1.transform.localPosition.z); 
        robot1.transform.DOLocalMove(t, time).OnComplete(LJHide);
    }

    public void LJHide()
    {
        isS = false;
        robot1.transform.GetChild(0).gameObject.SetActive(false);
        robot1.transform.GetChild(1).gameObject.SetActive(true);
        robot1.transform.GetChild(2).gameObject.SetActive(false);

        robot2.transform.GetChild(0).gameObject.SetActive(false);
        robot2.transform.GetChild(1).gameObject.SetActive(true);
        robot2.transform.GetChild(2).gameObject.SetActive(false);
        // Pose 1 holds for 0.8 s, then BQZero returns both robots to pose 0.
        Invoke("BQZero", 0.8f);

        nowlaji.SetActive(false);
        // Clearing nowlaji reopens LajiCreatClick, but the popup below still blocks taps until it
        // hides.
        nowlaji = null;

        robot1.transform.GetChild(3).gameObject.SetActive(true);

        // The popup grows to 1 over 0.3 s (from 0 after the first run), holds 0.5 s through a
        // same-value tween, shrinks to 0 over 0.2 s, then hides, about 1 s in all.
        robot1.transform.GetChild(3).DOScale(1f, 0.3f).OnComplete(() =>
        {
            robot1.transform.GetChild(3).DOScale(1f, 0.5f).OnComplete(() =>
            {
                robot1.transform.GetChild(3).DOScale(0, 0.2f).OnComplete(() =>
                {
                    robot1.transform.GetChild(3).gameObject.SetActive(false);
                });
            });
        });


    }
}
