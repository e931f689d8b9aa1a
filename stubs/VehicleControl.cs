// Stand-in for the vehicle physics package's controller (VehicleControl). While enabled, each
// physics step turns MainSpeed into motor torque and MainSteer into steer angle on the wheel
// colliders under its object, MainHandBrake into brake torque, and keeps speed (km/h) from the
// truck's Rigidbody.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float MainSpeed;
	public float MainSteer;
	public bool MainHandBrake;
	public float speed;

	public float maxTorque = 400f;
	public float maxSteerAngle = 30f;
	public float handBrakeTorque = 2000f;

	void FixedUpdate()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		speed = body != null ? body.velocity.magnitude * 3.6f : 0f;
		foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>())
		{
			wheel.motorTorque = MainHandBrake ? 0f : Mathf.Clamp(MainSpeed, -1f, 1f) * maxTorque;
			wheel.brakeTorque = MainHandBrake ? handBrakeTorque : 0f;
			wheel.steerAngle = Mathf.Clamp(MainSteer, -1f, 1f) * maxSteerAngle;
		}
	}
}
