using UnityEngine;
using System.Collections;

/// <summary>
/// Spins the tyre for 5.5 seconds, then stops.
/// </summary>
public class TowAnimationRotateTyres : MonoBehaviour {
	bool tyre_rotation;
	// Use this for initialization
	void Start () {
		tyre_rotation = true;
		StartCoroutine(Delay());
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(5.5f);
		tyre_rotation = false;
	}
	// Update is called once per frame
	void Update () {
		if(tyre_rotation){
			// Rotation is per frame, not per second, so spin speed follows the frame rate.
			gameObject.transform.Rotate(0,0,-5);
		}
	}
}
