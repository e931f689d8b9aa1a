using UnityEngine;

/// <summary>
/// The steering wheel's component; the pause buttons switch it off and on through its enabled flag.
/// </summary>
public class Rotation : MonoBehaviour {
}
