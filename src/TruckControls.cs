/*
 * Forwards driving input to the VehicleControl on the object tagged TAg, which is looked up at
 * start.
 */
using UnityEngine;

public class TruckControls : MonoBehaviour {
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
		// Call this after changing TAg, because the cached controller is otherwise kept.
		TruckControl = GameObject.FindWithTag(TAg).GetComponent<VehicleControl>();
	}
	void FixedUpdate () {
	
	}
	
	public void CarAccelForward(float amount)
	{
		// Both acceleration methods write MainSpeed directly, so any direction comes from the
		// value passed in.
		TruckControl.MainSpeed = amount;
	}
	
	public void CarAccelBack(float amount)
	{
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
	
	public void BrakeSound_(){
		
		if(BrakeSound!=null){
			// Requires the main camera to have an AudioSource.
			Camera.main.GetComponent<AudioSource>().PlayOneShot (BrakeSound);
		}
	}
	
	public void StopReverseSound(){
		
		if(ReverseSound!=null){
			ReverseSound.SetActive(false);
		}
	}
}
