using UnityEngine;

/// <summary>
/// Once this animation ends, it shows the flag and hides this object's parent.
/// </summary>
public class FlugAnimationChek : MonoBehaviour {
	public GameObject flug;
	
	// Update is called once per frame
	void Update () {
		if(!gameObject.GetComponent<Animation>().isPlaying)
		{
			flug.SetActive(true);
			// Hiding the parent also disables this script, so the swap happens only once.
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
}
