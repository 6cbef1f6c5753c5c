/*
 * Exposes a DeadName string; Awake and OnEnable just forward to baseGuizi.
 */
using UnityEngine;

public class deadOP_1 : baseGuizi
{
    public string DeadName;
    // Use this for initialization
    void Start ()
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
