/*
 * Detects a snow truck ahead by raycast and pauses or resumes this object's hoMove path on
 * collision with it.
 */
using UnityEngine;

public class TraficRay : MonoBehaviour {

	RaycastHit hit;
	hoMove move;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool CheckRaycasting()
	{
		// The origin is offset in world axes: 0.2 right and 2 back along Z, regardless of facing.
		Vector3 origin = new Vector3( this.transform.position.x + 0.2f,this.transform.position.y, this.transform.position.z - 2	);
		
		Debug.DrawRay ( origin,  transform.forward * 6, Color.red);
		// The six-unit cast returns true only when the first hit is tagged "SnowTruck"; misses and
		// other hits return false.
		if (Physics.Raycast (origin,transform.TransformDirection(Vector3.forward),out hit , 6 ))
		{
			if (hit.transform.tag == "SnowTruck") {
				Debug.Log("Traffic-Pause");
				return true;
			}
						
		}
		return false;
	}
	void OnCollisionEnter(Collision col)
	{

		if (col.gameObject.tag == "SnowTruck") {
						GetComponent<hoMove> ().SendMessage ("Pause");
						Debug.Log ("Traffic-Pause");
				 } 
		}
	void OnCollisionExit(Collision col)
	{

		if (col.gameObject.tag == "SnowTruck") {
			GetComponent<hoMove> ().SendMessage ("Resume");
			Debug.Log ("Traffic-Pause");
				} 
		}
}
