/*
 * Every frame it sets the Rigidbody's centre of mass and gives each listed wheel enginePower as
 * motor torque, so the car keeps driving under constant torque.
 */
using UnityEngine;

public class CarLoadingAnimation : MonoBehaviour {
	public GameObject Car;
	public Transform[] colliders;
	public float enginePower ;
	public Vector3 centerOfMass;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.gameObject.GetComponent<Rigidbody>().centerOfMass = centerOfMass;

		for (int i = 0 ; i < colliders.Length; i ++){
			// Each transform in colliders must carry a WheelCollider, or the torque assignment
			// fails.
			WheelCollider wheelCol = (WheelCollider)colliders[i].transform.gameObject.GetComponent("WheelCollider");
			wheelCol.motorTorque = enginePower;
			
		}
	}
}
