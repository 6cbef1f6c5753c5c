/*
 * Copies target's position and rotation every frame and every physics step. It sets its own x
 * scale to the inverse of scaleTarget's (0.5 gives 2) to cancel that stretch.
 */
using UnityEngine;

public class PosTarget : MonoBehaviour
{
    public Transform target;
    public Transform scaleTarget;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = target.position;
        transform.rotation = target.rotation;
        // Below 0.01 the inverse is capped at 100, which also avoids dividing by zero.
        if (scaleTarget.localScale.x>=0.01f)
        {
            transform.localScale = new Vector3(1/scaleTarget.localScale.x, 1, 1);
        }
        else {
            transform.localScale = new Vector3( 100, 1, 1);
        }

    }
    private void FixedUpdate()
    {
        transform.position = target.position;
        transform.rotation = target.rotation;
        if (scaleTarget.localScale.x >= 0.01f)
        {
            transform.localScale = new Vector3(1/scaleTarget.localScale.x, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(100, 1, 1);
        }
    }
}
