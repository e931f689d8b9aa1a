/*
 * Plays a truck's garbage-loading cutscene and hands control back afterwards. Start shows the
 * animation camera and objects, makes the truck kinematic, and hides the HUD, the main and pause
 * canvases and the map camera, and disables the Garbage_Truck VehicleControl. StopGarbage, which
 * Bucket triggers when the bucket reaches bottom, either restores the gameplay UI and driving with
 * a short hand brake and advances the objective text, or, when there is no NextTarget, marks the
 * level completed and loads GameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class PlayAnimations_Garbage : MonoBehaviour {
	
	public GameObject AnimationObject1;
	public GameObject AnimationObject2;
	public GameObject AnimationCam;
	public GameObject BucketGarbage;
	public GameObject GarbageTruck;
	public GameObject BlackPartTruck;
	public GameObject HudCam;
	public GameObject NextTarget;
	public GameObject PreviousObjective;
	public GameObject MainCanvas;
	public GameObject PauseCanvas;
	public GameObject MApCamera;
	private Vector3 OldPosi = new Vector3(0f,0f,0f);
	
	public string NextText;
	// Use this for initialization
	void Start () {
		// AnimationObject2 and AnimationCam are only touched when AnimationObject1 is set, so they
		// must be assigned along with it.
		if(AnimationObject1!= null){
			AnimationCam.SetActive(true);
			AnimationObject1.SetActive(true);
			AnimationObject2.SetActive(true);
			AnimationObject2.GetComponent<Animation>().Play ();
			GarbageTruck.GetComponent<Rigidbody>().isKinematic = true;
			HudCam.SetActive(false);
		}
		if(BucketGarbage != null){
			BucketGarbage.SetActive(true);
		}
		if(PreviousObjective!= null){
			PreviousObjective.SetActive(false);
		}
		// These three are used unconditionally and must be assigned.
		MainCanvas.SetActive (false);
		PauseCanvas.SetActive (false);
		MApCamera.SetActive (false);
		// Driving input stays off until StopGarbage re-enables it.
		GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void StopGarbage(){
		if(NextTarget!= null){
			BucketGarbage.SetActive(false);
			AnimationCam.SetActive(false);
			// Each call lifts the truck by 0.5 local units before physics resumes.
			GarbageTruck.transform.localPosition +=  new Vector3(0f,0.5f,0f);
			BlackPartTruck.transform.localRotation = Quaternion.Euler(0,0,0);
			// Puts the black part and AnimationObject1 back to fixed local rotations after the
			// cutscene.
			AnimationObject1.transform.localRotation = Quaternion.Euler(279,0,0);
			
			// Disabling this object stops any coroutine started on it, so BrakeDelay runs on the truck.
			this.gameObject.SetActive(false);
			
			MainCanvas.SetActive (true);
			PauseCanvas.SetActive (true);
			MApCamera.SetActive (true);
			GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().enabled = true;
			// The hand brake is on and speed is zeroed so the truck starts still. BrakeDelay
			// releases the hand brake half a second later.
			GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().MainHandBrake = true;
			GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().speed = 0;
			GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().StartCoroutine(BrakeDelay());
			GarbageTruck.GetComponent<Rigidbody>().isKinematic = false;
			// The objective strip is updated only when NextText is non-empty; otherwise the
			// previous text stays.
			if(!string.IsNullOrEmpty(NextText)){
				GameObject.Find ("ObjectiveStrip").GetComponentInChildren<Text> ().text = NextText;
				GameObject.Find ("ObjectiveStrip").gameObject.GetComponent<Animation> ().Play();
			}
		}else{
			// With no NextTarget this is the last stage: the level is recorded as completed and
			// GameOver loads straight away.
			PlayerPrefs.SetString("levelState","completed");
			PlayerPrefs.Save();
			Application.LoadLevel("GameOver");
		}
	}
	
	/// <summary>
	/// After half a second, releases the hand brake and zeroes MainSpeed.
	/// </summary>
	IEnumerator BrakeDelay(){
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().MainHandBrake = false;
		GameObject.Find ("Garbage_Truck").GetComponent<VehicleControl> ().MainSpeed = 0;
	}
	
	
}
