using UnityEngine;

public class LookAtScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// This looks up the tag every frame, and needs an active object tagged ObjectivePoint.
		gameObject.transform.LookAt (GameObject.FindWithTag ("ObjectivePoint").transform);
	}
	
}
