/*
 * Reacts to the bucket's trigger contacts. Touching a bottom-tagged collider shows the canvas and
 * runs StopGarbage on the PlayAnimationObject scene object. A dump-tagged collider marks the level
 * completed and loads GameOver after three seconds.
 */
using UnityEngine;
using System.Collections;

public class Bucket : MonoBehaviour {
	public GameObject Canvas_Obj;
	public AudioClip DirtSound;
	public GameObject TruckObject;
	void Start(){

		Canvas_Obj.SetActive (false);
	}

	void OnTriggerEnter(Collider col){
		if(col.tag.Equals("bottom")){
			Canvas_Obj.SetActive(true);
			// SendMessage invokes StopGarbage by name on that component's GameObject.
			GameObject.Find("PlayAnimationObject").GetComponent<PlayAnimations_Garbage>().SendMessage("StopGarbage");
			Debug.Log("ok");
		}
		if(col.tag.Equals("dump")){
			StartCoroutine(Delay());
		}
	}

	IEnumerator Delay(){
		yield return new WaitForSeconds(3);
		PlayerPrefs.SetString("levelState","completed");
		PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
	}

}
