/*
 * Collisions that fail the level are watched here. A "container"-tagged hit freezes the
 * "car"-tagged Rigidbody, and the sixth "logs"-tagged contact counts as a failure too. Both show
 * "Game Over" on the Strip object's text, play its animation, and load the GameOver scene one
 * second later.
 */
using UnityEngine;
using System.Collections;

public class CargoFallen_gameOver : MonoBehaviour {

	int Counter;
	void Start () {
		Counter = 0;
	}
	
	void OnCollisionEnter(Collision  col){
		
		
		if(col.gameObject.tag.Equals("container"))
			{
			// FindWithTag needs an object tagged "car" in the scene, or this line fails.
			GameObject.FindWithTag("car").GetComponent<Rigidbody>().isKinematic=true;
			GameObject.Find("Strip").GetComponentInChildren<UnityEngine.UI.Text>().text = "Game Over" ;
					GameObject.Find("Strip").gameObject.GetComponent<Animation>().Play();
		
				Debug.Log ( "GAmeOver");
				StartCoroutine(delay());
			
		}
		if(col.gameObject.tag.Equals("logs")){
		
			Counter ++;
			// The sixth log ends the level as a container does, and the count starts again.
			if(Counter >= 6){
				GameObject.Find("Strip").GetComponentInChildren<UnityEngine.UI.Text>().text = "Game Over" ;
				GameObject.Find("Strip").gameObject.GetComponent<Animation>().Play();
				// Resetting the counter means a further six logs would be needed to trigger it
				// again.
				Counter = 0;
				Debug.Log ( "GAmeOverLoggggggg");
				StartCoroutine(delay());
			}
			
		}
		Debug.Log("Counter--" + Counter);
	}
	
	void OnCollisionExit(Collision col){
		
		if(col.gameObject.tag.Equals("logs")){
			// Untagging a log when it leaves means it is not counted again if it touches once
			// more.
			col.gameObject.tag = "Untagged";
		}
	}
	IEnumerator delay() {
		yield return new WaitForSeconds(1.0f);
		// levelState is saved before the load so the GameOver scene can read the outcome.
		PlayerPrefs.SetString("levelState", "falied");
		PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
		
	}
}
