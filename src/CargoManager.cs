using UnityEngine;

/// <summary>
/// Snaps arriving cargo onto the container placement and retires this trigger.
/// </summary>
public class CargoManager : MonoBehaviour {

	public GameObject ContainerPlacement;
	bool Collided;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider colll){
		if(colll.gameObject.tag.Equals("cargos")){
			
			Debug.Log("Colided");
			// Enables the parent's joint holder before freezing, so the cargo stays held.
			colll.gameObject.GetComponentInParent<JointHolder>().enabled = true;
			colll.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			colll.gameObject.transform.parent.transform.parent = this.gameObject.transform.parent;
			colll.gameObject.transform.parent.transform.position = ContainerPlacement.transform.position;
			colll.gameObject.transform.parent.localEulerAngles = ContainerPlacement.transform.localEulerAngles;
			
			// Deactivates itself so the cargo is placed only once.
			this.gameObject.SetActive(false);
			Collided = true;
			
		}
	}
	
	
}
