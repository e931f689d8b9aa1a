/*
 * Raises a shared static flag while an object tagged "car" stays inside this trigger, and clears
 * it when that object leaves.
 */
using System;
using UnityEngine;

public class SpeedCheckPoints : MonoBehaviour
{
    public static bool SpeedIncreaser = false;

    void Start()
    {
        // Each instance resets the shared flag when it starts.
        SpeedIncreaser = false;
    }

    void OnTriggerStay(Collider cols)
    {
        if (cols.gameObject.tag.Equals("car"))
        {
            SpeedIncreaser = true;
            Debug.Log("Increase Speed");
        }
    }

    void OnTriggerExit(Collider cols)
    {
        if (cols.gameObject.tag.Equals("car"))
        {
            SpeedIncreaser = false;
            Debug.Log("Increase Speed");
        }
    }
}
