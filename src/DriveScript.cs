/*
 * Drives a wheeled vehicle through WheelColliders. Start picks enginePower from the saved Truck
 * choice. Each Update turns accelerator or editor keyboard input into motor torque, steer angle
 * and brake torque, shifts the rigidbody's center of mass while braking, and spins the visible
 * wheel meshes from a wheel's rpm. applyBreak and releaseBreak set the brake value that Update
 * reads, and pauseTruck and resumeTruck freeze or free the body by toggling isKinematic. Triggers
 * tagged overHead raise enginePower by 5 on entry and lower it by 5 on exit.
 */
using UnityEngine;

public class DriveScript : MonoBehaviour
{

	public Transform[] frontWheels;
	public Transform[] powerWheels;
	public Transform[] wheels;
	public Transform[] visibleWheels;
	public Transform[] visibleFrontWheels;
	public GameObject tailLights;
	public GameObject reverseLights;
	
	public float engineStart;
	public float power;
	public float brake;
	public float steer; 
	public float busSpeed;

	public bool raceOn;

	public float accelerator;
	public float enginePower = 30f;
	public float brakeValue = 0.05f;
	public float maxSteer = 25f;
	public float divider = 10f;
	RaycastHit hit;
	Ray myRay;
	GameObject hudCameraObj;
	
	private RuntimePlatform Platform;
	private GameObject gameplay;
	
	public Vector3 centerOfMass_;
	public Vector3 centerOfMass_brake;
	
	private Vector3 CenterOfMass;
	public AudioClip Crashsound;
	public Camera Main2dCamera;
	void OnEnable()
	{
				
	}
	
	/// <summary>
	/// Freezes the truck by making its rigidbody kinematic.
	/// </summary>
	void levelComplete(GameObject obj)
	{
		pauseTruck();
				
	}

	void Start ()
	{
		// Truck values 1 and 3 give 45, and 2 and 4 give 40. Any other value, including an unset
		// key read as 0, keeps the inspector value (30 by default).
		if (PlayerPrefs.GetInt ("Truck") == 1) {
			enginePower = 45f; 
		}
		if (PlayerPrefs.GetInt ("Truck") == 2) {
			enginePower = 40f; 
		}
		if (PlayerPrefs.GetInt ("Truck") == 3) {
			enginePower = 45f; 
		}
		if (PlayerPrefs.GetInt ("Truck") == 4) {
			enginePower = 40f; 
		}
		// Start with the normal center of mass; Update switches it to centerOfMass_brake while
		// brake is positive.
		CenterOfMass = centerOfMass_;
		Platform = Application.platform;
		hudCameraObj = GameObject.Find("Hud Camera");
		// Front wheels begin straight; each Update then sets them to steer.
		for (int i = 0; i<frontWheels.Length; i++) {
			WheelCollider wheel = frontWheels[i].gameObject.GetComponent ("WheelCollider") as WheelCollider;
			wheel.steerAngle = 0f;
		}
					
	}
	
	void Update() {
		
		// Applied every frame, so a change made in the braking branch below takes effect on the
		// next frame.
		GetComponent<Rigidbody> ().centerOfMass = CenterOfMass;
		// engineStart acts as a multiplier, so with engineStart at 0 no torque is produced. For
		// example, accelerator 1, enginePower 45 and engineStart 1 give power 45.
		power = accelerator * enginePower * engineStart;
		// Keyboard controls apply only in the OSX and Windows editors, replacing the touch throttle.
		if(Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor){
			
			// engineStart is not applied here, so in the editor the engine produces torque even
			// when engineStart is 0.
			power = Input.GetAxis("Vertical") * enginePower;
			steer =  Input.GetAxis("Horizontal") * maxSteer ;	
			
			//Keyboard Controls---------
			if(Input.GetKey("space")){
				applyBreak();
			}
			else{
				releaseBreak();
			}
		}
		for (int i = 0; i<frontWheels.Length; i++) {
			WheelCollider wheel = frontWheels[i].gameObject.GetComponent ("WheelCollider") as WheelCollider;
			wheel.steerAngle = steer;
			
		}
		// Front wheels get half the brake torque of the powered ones. For example, mass 1000 and
		// brakeValue 0.05 give brake 50, so 25 on each front wheel and 50 on each powered wheel.
		if(brake>0)
		{CenterOfMass = centerOfMass_brake;
		
			for (int i = 0; i<frontWheels.Length; i++) {
				WheelCollider wheel = frontWheels[i].gameObject.GetComponent ("WheelCollider") as WheelCollider;
				wheel.brakeTorque = brake/2;
			}
			
			for (int i = 0; i<powerWheels.Length; i++) {
				WheelCollider wheel = powerWheels[i].gameObject.GetComponent ("WheelCollider") as WheelCollider;
				wheel.brakeTorque = brake;
			}			
		}else{
				
				CenterOfMass = centerOfMass_;
				
				for (int i = 0; i<frontWheels.Length; i++) {
					WheelCollider wheel = frontWheels[i].gameObject.GetComponent ("WheelCollider") as WheelCollider;
					wheel.brakeTorque = 0; 
				}
				
				// Also clears brake torque on every wheel listed in wheels, not only the front and
				// powered ones.
				for (int i = 0; i<wheels.Length; i++) {
					GetCollider (i).brakeTorque = 0f;
				}
				
				// Motor torque is set only in this non-braking branch.
				for (int i = 0; i<powerWheels.Length; i++) {
					WheelCollider wheel = powerWheels[i].gameObject.GetComponent ("WheelCollider") as WheelCollider;
					wheel.motorTorque = power; 
				}
		}	
		
		// Speed is the rpm of the wheel at index 1 of wheels, so wheels needs at least two
		// entries.
		busSpeed = GetCollider (1).rpm;
		
		// For example, 100 rpm gives pitch 1.5; negative rpm when reversing lowers the pitch below
		// 1.
		GetComponent<AudioSource>().pitch=1+busSpeed/200;		
		
		for (int i = 0; i<visibleFrontWheels.Length; i++) {
			// Sets an absolute local rotation, so each mesh faces steer degrees about Y every
			// frame.
			visibleFrontWheels [i].transform.localRotation = Quaternion.Euler (0f, steer, 0f);
		}
		
		for (int i = 0; i<visibleWheels.Length; i++) {
			// rpm times 6 is degrees per second (360 degrees per revolution over 60 seconds),
			// scaled by the frame time.
			getVisibleWheel (i).transform.Rotate (busSpeed * 6 * Time.deltaTime, 0f, 0f);
		}
	}
	
	

	
	/// <summary>
	/// Braking force scales with body mass; the torque itself is applied by the next Update.
	/// </summary>
	public void applyBreak()
	{	brake = GetComponent<Rigidbody>().mass * brakeValue;
		tailLights.SetActive (true);
	}
	
	public void releaseBreak()
	{	brake = 0;
		tailLights.SetActive (false);
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag=="Hardle" || collision.gameObject.tag== "buildings")
		{
			
			Handheld.Vibrate();
			Main2dCamera.GetComponent<AudioSource>().PlayOneShot(Crashsound);	
			
		}
		if(collision.gameObject.tag == "UnderPass")
		{
			Debug.Log("Underpass detected");
		}
		
		
	}
	void OnTriggerEnter(Collider c)
	{		
			if(c.GetComponent<Collider> ().tag == "UnderPass")
			{
			}
		if(c.GetComponent<Collider> ().tag == "overHead")
		{
			// Each entry adds 5 and each exit subtracts 5, so overlapping overHead triggers stack
			// and cancel out once all are left.
			enginePower = enginePower + 5f;
		}
		
	}
	void OnTriggerExit(Collider c)
	{		
		if(c.GetComponent<Collider> ().tag == "UnderPass")
		{
			Debug.Log ("UnderPass OnTriggerExit");
		}
		if(c.GetComponent<Collider> ().tag == "overHead")
		{
			enginePower = enginePower - 5f;
		}
		
	}
	
	private GameObject getWheel(int n)
	{ return wheels[n].gameObject; }
	
	private GameObject getVisibleWheel(int n)
	{ return visibleWheels[n].gameObject; }
	
	/// <summary>
	/// Indexes wheels, not frontWheels or powerWheels.
	/// </summary>
	private WheelCollider GetCollider(int n)
	{ return (WheelCollider) wheels[n].transform.gameObject.GetComponent("WheelCollider");
	}
	
	public void pauseTruck()
	{
		// A kinematic rigidbody is not moved by wheel forces or gravity, so the truck holds still
		// until resumeTruck.
		transform.GetComponent<Rigidbody>().isKinematic = true;
	
	}
	
	public void resumeTruck()
	{
		transform.GetComponent<Rigidbody>().isKinematic = false;
		
	}
	
	void OnDisable()
	{
		
		
		}
}
