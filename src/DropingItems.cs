/*
 * Logs the name of each object that collides with this one.
 */
using UnityEngine;

public class DropingItems : MonoBehaviour {

	void OnCollisionEnter (Collision cols) {
        Debug.Log("Stone---------" + cols.gameObject.name);
	
	}
}
