/*
 * When a collider tagged cargos enters, it enables the JointHolder found up its parent chain and
 * moves the cargo's parent under this object's parent. It then snaps the cargo to
 * ContainerPlacement with a fixed rotation and activates NExtObjective if one is set.
 */
using UnityEngine;

public class DropCargo : MonoBehaviour {
    public GameObject ContainerPlacement;
    public GameObject NExtObjective;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("cargos"))
        {
            Debug.Log("Colided");
            col.gameObject.GetComponentInParent<JointHolder>().enabled = true; 
            // The collider's parent is what gets moved and rotated, so the cargo collider must sit
            // one level below its root object.
            col.gameObject.transform.parent.transform.parent = gameObject.transform.parent; 
            col.gameObject.transform.parent.transform.position = ContainerPlacement.transform.position;
            col.gameObject.transform.parent.transform.localEulerAngles = new Vector3(270, 0, 0);
            if (NExtObjective != null) 
        {
                NExtObjective.SetActive(true); 
        }
        }

    }
}
