/*
 * Each frame, turns this object to face a path marker picked by which scene objects exist: a
 * loading marker when LV is present, otherwise an unloading marker when UV is present.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	
	/// <summary>
	/// Keeps its last value when no marker is found in a frame, so the arrow goes on facing its
	/// previous target.
	/// </summary>
	public Transform objectToLookAt;
	// Update is called once per frame
	void Update () {
		
		if(GameObject.Find("LV"))
		{
				if (GameObject.Find ("LoadingPath1")) {
					objectToLookAt = GameObject.Find ("LoadingPath1").transform;
				}
				if (GameObject.Find ("LoadingPath2")) {
					objectToLookAt = GameObject.Find ("LoadingPath2").transform;
				}
				if (GameObject.Find ("LoadingPath2")) {
					objectToLookAt = GameObject.Find ("LoadingPath2").transform;
				}
	
		}
		else if(GameObject.Find("UV"))
		{
				if (GameObject.Find ("UnloadingPath1")) {
					objectToLookAt = GameObject.Find ("UnloadingPath1").transform;
				}
				if (GameObject.Find ("UnloadingPath2")) {
					objectToLookAt = GameObject.Find ("UnloadingPath2").transform;
				}
				if (GameObject.Find ("UnloadingPath2")) {
					objectToLookAt = GameObject.Find ("UnloadingPath2").transform;
				}
		}
		transform.LookAt (objectToLookAt);
	}
}
