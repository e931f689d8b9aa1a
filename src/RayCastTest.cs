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
		// Turns this object itself toward the target every frame.
		this.transform.LookAt(cameraTarget);

		Debug.DrawLine(this.transform.position, this.transform.forward, Color.red);
	}
}
