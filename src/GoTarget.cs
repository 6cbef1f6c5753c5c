/*
 * Every frame copies target's world position onto this object, so it follows target.
 */
using UnityEngine;

public class GoTarget : MonoBehaviour
{
    public Transform target;

    void Start()
    {

    }

    void Update()
    {
        transform.position = target.position;
    }
}
