/*
 * Moves a runner through a grid of track pieces using 2D physics. Each fixed step sets the
 * Rigidbody2D velocity from the current direction, and trigger contacts with pieces named by
 * number turn, stop or finish the run. A runner whose own name matches a goal lights that goal's
 * first child and asks the MieBaJiGuan on its grandparent to check for a win, so the runner must
 * sit two levels under that component. MieBaJiGuan.GOGO resets the runner through Init before each
 * run.
 */
using UnityEngine;

public class MieBa : MonoBehaviour
{
    /// <summary>
    /// Current unit direction; the code here only assigns the four axis vectors or zero, so the
    /// exact comparisons below match.
    /// </summary>
    public Vector2 speed;
    private bool isLQ = false;
    private float time;
    /// <summary>
    /// Speed multiplier applied to the direction on each physics step.
    /// </summary>
    public float sl = 1;

    void Start() {
       
    }

    void OnEnable()
    {
        speed = Vector2.right;    
    }

    private void FixedUpdate()
    {
        // Velocity is rewritten every step, so setting speed to zero stops the runner at once.
        GetComponent<Rigidbody2D>().velocity = speed *sl;
        if (isLQ) {
            time -= Time.deltaTime;
            if (time <= 0) {
                isLQ = false;
                time = 0.1f;
            }
        }
        
    }

    public void Init() {
        speed = Vector2.right;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Piece 2 is a dead end: the runner halts on contact.
        if (col.gameObject.name == "2")
        {
            speed = Vector2.zero;
            print(2);
        }
        else if (col.gameObject.name == "3")
        {
            // Piece 3 turns every incoming direction a quarter turn (moving right becomes moving
            // down) and snaps the runner to the piece's centre so it leaves along the piece's
            // axis. A runner entering with zero speed stays stopped.
            if (speed == Vector2.right)
            {
                speed = Vector2.down;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.up)
            {
                speed = Vector2.left;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.down)
            {
                speed = Vector2.right;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.left)
            {
                speed = Vector2.up;
                transform.position = col.gameObject.transform.position;
            }
            else {
                speed = Vector2.zero;
            }
        }
        else if (col.gameObject.name == "4")
        {
            // Piece 4 only accepts entries moving right or up, turning them down or left; any
            // other entry stops the runner.
            if (speed == Vector2.right)
            {
                speed = Vector2.down;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.up)
            {
                speed = Vector2.left;
                transform.position = col.gameObject.transform.position;
            }
            else
            {
                speed = Vector2.zero;
            }
        }
        else if (col.gameObject.name == "5")
        {
            // Piece 5 turns left into down and up into right; other entries stop.
            if (speed == Vector2.left)
            {
                speed = Vector2.down;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.up)
            {
                speed = Vector2.right;
                transform.position = col.gameObject.transform.position;
            }
            else
            {
                speed = Vector2.zero;
            }
        }
        else if (col.gameObject.name == "6")
        {
            // Piece 6 turns down into right and left into up; other entries stop.
            if (speed == Vector2.down)
            {
                speed = Vector2.right;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.left)
            {
                speed = Vector2.up;
                transform.position = col.gameObject.transform.position;
            }
            else
            {
                speed = Vector2.zero;
            }
        }
        else if (col.gameObject.name == "7")
        {
            // Piece 7 turns down into left and right into up; other entries stop.
            if (speed == Vector2.down)
            {
                speed = Vector2.left;
                transform.position = col.gameObject.transform.position;
            }
            else if (speed == Vector2.right)
            {
                speed = Vector2.up;
                transform.position = col.gameObject.transform.position;
            }
            else
            {
                speed = Vector2.zero;
            }
        }
        else if (col.gameObject.name == "11" && name == "man1")
        {
            // Goal 11 belongs to man1: show its marker, let the puzzle test whether all goals are
            // reached, then stop.
            col.transform.GetChild(0).gameObject.SetActive(true);
            transform.parent.parent.GetComponent<MieBaJiGuan>().Check();
            speed = Vector2.zero;
        }
        else if (col.gameObject.name == "22" && name == "man2")
        {
            col.transform.GetChild(0).gameObject.SetActive(true);
            transform.parent.parent.GetComponent<MieBaJiGuan>().Check();
            speed = Vector2.zero;
        }
        else if (col.gameObject.name == "33" && name == "man3")
        {
            col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            transform.parent.parent.GetComponent<MieBaJiGuan>().Check();
            speed = Vector2.zero;
        }
        else if (col.gameObject.name == "11")
        {
            // A goal reached by the wrong runner only stops it and leaves the marker off.
            speed = Vector2.zero;
        }
        else if (col.gameObject.name == "22")
        {
            speed = Vector2.zero;
        }
        else if (col.gameObject.name == "33")
        {
            speed = Vector2.zero;
        }

    }

    void LQ() {
        isLQ = false;
    }
}
