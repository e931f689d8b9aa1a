using UnityEngine;

/// <summary>
/// Holds a reference to the vehicle controller; Update does nothing.
/// </summary>
public class Towing_Object_Tyre : MonoBehaviour {
	public VehicleControl drive_Controller;
	
	// Update is called once per frame
	void Update () {
	
	}
}
