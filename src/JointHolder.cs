/*
 * At start, deactivates the Holder object, then activates the NextHAndler object.
 */
using UnityEngine;

public class JointHolder : MonoBehaviour {

    public GameObject Holder;
    public GameObject NextHAndler;

	// Use this for initialization
	void Start () 
    {
        EndJoint();
        NextHAndler.SetActive(true);
	}

    public void EndJoint()
    {
        Holder.SetActive(false);
    }
}
