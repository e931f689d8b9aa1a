using UnityEngine;

/// <summary>
/// Casts down from this object each frame and logs whatever is below.
/// </summary>
public class PlainerDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray=new Ray (this.transform.position,-1f*this.transform.up);
		RaycastHit hit;
		if(Physics.Raycast (ray,out hit))
		{
			Debug.DrawRay (ray.origin,ray.direction);
			Debug.Log ("Hit object: "+hit.transform.name);
		}
	}
}
