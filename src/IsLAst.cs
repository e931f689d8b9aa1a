/*
 * Empty component; its Start and Update methods do nothing.
 */
using UnityEngine;


public class IsLAst : MonoBehaviour {

    void Start ()
    {
    }

    void Update ()
    {
    }
}
