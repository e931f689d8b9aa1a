/*
 * Acts as one checkpoint in a chain of objectives. When the tagged vehicle enters, it freezes the
 * vehicle and trailer, shows text on the "Strip" banner, and plays an animation. It then either
 * activates the next point or completes the level, and hides itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TargetObjectivePoint : MonoBehaviour
{
		public string ObjectTag = "Default";
		public GameObject next;
	    public GameObject PlayAnimationObject;
		public string ShowText;
		public string TriggerText;
		public bool isLAst;
		public GameObject PreviousObject;

		public bool ShowTextOnStart;
		public bool ShowTextOnTrigger;
		// Use this for initialization
		void Start ()
		{
			if (ShowTextOnStart) {
				StartCoroutine (delayText());
			}
		}

	IEnumerator delayText()
	{
		yield return new WaitForSeconds (2.0f);
		// Depends on a scene object named "Strip" that has a Text child and an Animation.
		GameObject.Find ("Strip").GetComponentInChildren<Text>().text = ShowText;
		GameObject.Find ("Strip").gameObject.GetComponent<Animation> ().Play ();
	}

		void OnTriggerEnter (Collider collidedObject)
		{
				if (collidedObject.tag == ObjectTag) 
				{
					if (ShowTextOnTrigger) {
							GameObject.Find ("Strip").GetComponentInChildren<Text>().text = TriggerText;
							GameObject.Find ("Strip").gameObject.GetComponent<Animation> ().Play ();
					}
					// Only levels 1, 4 and 7 ask the vehicle manager to change the camera.
					if(PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 4 || PlayerPrefs.GetInt("level") == 7)
					{
					GameObject.Find("TruckControls").GetComponent<VehicleManager>().SendMessage("CameChangeOnCraneActivity");
					}
						// The entering collider must carry a Rigidbody and a VehicleControl, and a
						// "LogTruckTrailer1" object must exist.
						collidedObject.GetComponent<Rigidbody>().isKinematic = true;
						collidedObject.GetComponent<VehicleControl> ().enabled = false;
						GameObject.Find("LogTruckTrailer1").GetComponent<Rigidbody>().isKinematic = true;

						if (PlayAnimationObject != null) {
								PlayAnimationObject.SetActive (true);
						}

						if (PreviousObject != null) {
								PreviousObject.SetActive (false);
						}

						// A next point takes precedence, so isLAst matters only when next is
						// unset.
						if (next != null) {
								next.SetActive (true);
						} else if (isLAst) {
								LevelComplete ();
					}
						this.gameObject.GetComponent<BoxCollider>().enabled = false;
						foreach (Transform child in this.gameObject.transform) {
							child.gameObject.SetActive (false);
						}
				}
		}
	public void LevelComplete()
	{
		// The completed state is saved before the GameOver scene loads, so that scene can read it.
		PlayerPrefs.SetString("levelState","completed");
		PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
		Debug.Log ("Complete");
	}
}
