using UnityEngine;
using UnityEngine.AI;

public class RayCastTest : MonoBehaviour {
	public Transform cameraTarget;
	Ray camRay ;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 dir = cameraTarget.position - this.transform.position;
		float Maghit = dir.magnitude;
		Transform origin = this.transform;
		// origin is this same Transform, so LookAt turns this object itself toward the target
		// every frame.
		origin.LookAt(cameraTarget);
		Vector3 dirNormalized = dir/Maghit;

		Debug.DrawLine(this.transform.position, origin.forward, Color.red);
	}
}
