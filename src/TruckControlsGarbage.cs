/*
 * Relays driving input to the VehicleControl found by tag. Unlike TruckControls, forward
 * acceleration first releases the hand brake.
 */
using UnityEngine;

public class TruckControlsGarbage : MonoBehaviour {
	private VehicleControl TruckControl;
	public string TAg;
	public AudioClip BrakeSound;
	public GameObject ReverseSound;

	// Use this for initialization
	void Start () {
		TruckControl = GameObject.FindWithTag(TAg).GetComponent<VehicleControl>();
	}
	// Update is called once per frame
	void Update () {

	}

	public void UpdateTagInfo(){
		// Re-finds the controller after TAg changes, since Start caches it only once.
		TruckControl = GameObject.FindWithTag(TAg).GetComponent<VehicleControl>();
	}

	void FixedUpdate () {

	}

	public void CarAccelForward(float amount)
	{
		// Releasing the brake here lets forward input alone start the truck moving after a
		// hand-brake stop.
		TruckControl.MainHandBrake = false;
		TruckControl.MainSpeed = amount;
	}

	public void CarAccelBack(float amount)
	{
		// Reverse leaves the hand brake as it is.
		TruckControl.MainSpeed = amount;
	}

	public void CarSteer(float amountSteer)
	{
		TruckControl.MainSteer = amountSteer;
	}

	public void CarHandBrake(bool HBrakeing)
	{
		TruckControl.MainHandBrake = HBrakeing;
	}

	public void CarShift(bool Shifting)
	{
	}

	public void ApplyHandBrake(){

	}

	public void BrakeSound_(){

		if(BrakeSound!=null){
			// Needs an AudioSource on the main camera.
			Camera.main.GetComponent<AudioSource>().PlayOneShot (BrakeSound);
		}
	}

	public void StopReverseSound(){

		if(ReverseSound!=null){
			ReverseSound.SetActive(false);
		}
	}
}
