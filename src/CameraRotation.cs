using UnityEngine;

public class CameraRotation : MonoBehaviour {

	public Transform cameraTarget;
	private Ray camRay;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Aims forward at the target each frame; a target at the same position divides by zero.
		Vector3 difference = cameraTarget.position - transform.position;
		float distance = difference.magnitude;
		transform.forward = (difference / distance);

		Debug.DrawLine (transform.position, transform.forward, Color.red);

	}
}
