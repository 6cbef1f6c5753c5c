/*
 * Awake and OnEnable forward to baseGuizi; Start does nothing.
 */
using UnityEngine;

public class getEndEvent : baseGuizi
{

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        base.OnEnable();
    }
    void Awake()
    {
        base.Awake();
    }
}
