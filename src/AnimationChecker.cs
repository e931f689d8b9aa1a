/*
 * Once this object's Animation stops playing, it activates NextObjective and deactivates its
 * parent. The destroy flag keeps this to a single run, and a null NextObjective blocks it.
 */
using UnityEngine;

public class AnimationChecker : MonoBehaviour {

	public GameObject NextObjective ;
	private bool destroy;
	void Start () {
		destroy = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!gameObject.GetComponent<Animation> ().isPlaying && !destroy && NextObjective != null) {
			NextObjective.SetActive(true);
			destroy = true;
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
}
