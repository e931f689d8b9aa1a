/*
 * Tracks one stage of dust cleaning. At start it shows ShowText on the ObjectiveStrip, resets the
 * shared RemoveDust counter and counts its direct children named Plane. Each frame, once the
 * counter reaches that count, it either hides its children and activates NextObject, or, with no
 * next object, records the level as completed and loads GameOver.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckDustRemover : MonoBehaviour {
	
	public GameObject NextObject;
	private int Levels_Wise_Dusts;
	public string ShowText;
	void Start(){
		GameObject.Find ("ObjectiveStrip").GetComponentInChildren<Text> ().text = ShowText;
	
		GameObject.Find ("ObjectiveStrip").gameObject.GetComponent<Animation> ().Play ();
		// RemoveDust.Start also zeroes this shared counter.
		RemoveDust.Dustcounter = 0;
		// Only direct children are visited; for example, three children named Plane give a target
		// of three.
		foreach (Transform child in transform) {
			if(child.name.Equals("Plane")){
				Levels_Wise_Dusts++;
			}
		}
	}
	
	void Update () {
		if(RemoveDust.Dustcounter >= Levels_Wise_Dusts){
			if(NextObject!= null){
				foreach (Transform child in transform) {
					child.gameObject.SetActive(false);
				}
				NextObject.SetActive(true);
			}else{
				PlayerPrefs.SetString("levelState","completed");
				PlayerPrefs.Save();
				Application.LoadLevel("GameOver");
			}
		}
	}
}
