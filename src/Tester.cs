using UnityEngine;

/// <summary>
/// Strips every mesh collider in the scene once, at start-up.
/// </summary>
public class Tester : MonoBehaviour {
	// Raycast based object
	private RayCast hit;

	
	// Use this for initialization
	void Start () {
		// Only objects present when Start runs are found; colliders spawned later stay.
		MeshCollider[] meshColliders;
		meshColliders = GameObject.FindObjectsOfType<MeshCollider>();
		foreach(MeshCollider obj in meshColliders)
		{
			Destroy(obj);
		}
		
	}
}
