/*
 * Counts dust pickups in a static counter shared with CheckDustRemover. Each dust-tagged trigger
 * entered is hidden and retagged Untagged, so it is counted only once.
 */
using UnityEngine;

public class RemoveDust : MonoBehaviour {
	
	
	public static int Dustcounter = 0;
	void Start(){
		Dustcounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col){
		
		if(col.gameObject.tag.Equals("dust")){
			col.gameObject.GetComponent<Renderer>().enabled= false;
			col.gameObject.tag = "Untagged";
			Dustcounter++;
			Debug.Log("enter here");
		}
	}
}
