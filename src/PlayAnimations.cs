/*
 * Turns on the next animation objective at start and, if a rendering object is set, enables its
 * renderer and each direct child's renderer.
 */
using UnityEngine;

public class PlayAnimations : MonoBehaviour {

	public GameObject Next_AnimationObjective;
	public GameObject RenderingObject;

	// Use this for initialization
	void Start () {
		if (Next_AnimationObjective != null) {
				Next_AnimationObjective.SetActive (true);
				if(RenderingObject != null) {
						RenderingObject.GetComponent<Renderer>().enabled=true;
						foreach (Transform child in RenderingObject.transform) {
								child.GetComponent<Renderer>().enabled=true;
						}
				}
		}
	}
}
