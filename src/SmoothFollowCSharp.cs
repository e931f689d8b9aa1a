using UnityEngine;
using System;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 6.0f;
	public float height = 2.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GameObject tempObj;

	void Start()
	{
	}
	
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera follows its final
	/// position.
	/// </summary>
	void LateUpdate ()
	{
		// The target is looked up by tag every frame, so any assigned target is overwritten.
		tempObj=GameObject.FindGameObjectWithTag("Garbage_Cam");
		target=tempObj.transform;
		// Early out if we don't have a target
		if (!target) return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		// The 0.05 offset is added before damping, so the height lerp starts slightly above the
		// current height.
		float currentHeight = transform.position.y +0.05f;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used, so the camera stays distance units behind the target whatever its
		// pitch or roll.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target	
		transform.LookAt (target);
	}
}
