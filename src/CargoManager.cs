/*
 * When a "cargos" collider enters, the cargo's JointHolder is enabled and its Rigidbody is frozen.
 * The cargo root then moves under this object's parent at ContainerPlacement, and this trigger
 * deactivates, so it fires once.
 */
using UnityEngine;

public class CargoManager : MonoBehaviour {

	public GameObject ContainerPlacement;
	bool Collided;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("cargos")){
			
			Debug.Log("Colided");
			col.gameObject.GetComponentInParent<JointHolder>().enabled = true;
			col.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			// Reparenting comes before the local angles are copied, so they apply in the
			// placement's parent frame.
			col.gameObject.transform.parent.transform.parent = this.gameObject.transform.parent;
			col.gameObject.transform.parent.transform.position = ContainerPlacement.transform.position;
			col.gameObject.transform.parent.localEulerAngles = ContainerPlacement.transform.localEulerAngles;
			
			this.gameObject.SetActive(false);
			Collided = true;
			
		}
	}
	
	
}
