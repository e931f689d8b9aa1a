/*
 * While this object's trigger overlaps anything tagged road, its Animation plays and the cleaning
 * sound object is active. Leaving a road collider stops both.
 */
using UnityEngine;

public class BrushesAnimation : MonoBehaviour {
	
	public GameObject CleaningSound;
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag.Equals("road")){
			gameObject.GetComponent<Animation>().Play();
			CleaningSound.SetActive(true);
		}
	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag.Equals("road")){
			gameObject.GetComponent<Animation>().Stop();
			CleaningSound.SetActive(false);
			Debug.Log("stop");
		}
	}
}
