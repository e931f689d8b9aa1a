/*
 * Reads the saved level number at start and attaches this object's hinge joint to that level's
 * towed vehicle, activating it first. Car is used on levels 1 and 8, bus on 2, 5, 7 and 10, and
 * jeep on 3 and 9.
 */
using UnityEngine;

public class TowObject : MonoBehaviour {

	public GameObject Bus;
	public GameObject car;
	public GameObject jeep;
	public Rigidbody Bus_rigid;
	public Rigidbody car_rigid;
	public Rigidbody jeep_rigid;
	// Use this for initialization
	void Start () {

		// The saved level is read again for each branch.
		if (PlayerPrefs.GetInt ("level") == 1) {

			car.SetActive(true);
			// Activating before connecting keeps the joint's connected body on an active vehicle.
			gameObject.GetComponent<HingeJoint>().connectedBody = car_rigid;

		}
		else if(PlayerPrefs.GetInt ("level") == 2)
		{
			Bus.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = Bus_rigid;


		}else if(PlayerPrefs.GetInt ("level") == 3)
		{
			jeep.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = jeep_rigid;


		}else if(PlayerPrefs.GetInt ("level") == 4)
		{
			

		}else if(PlayerPrefs.GetInt ("level") == 5)
		{
			Bus.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = Bus_rigid;


		}else if(PlayerPrefs.GetInt ("level") == 6)
		{
			

		}else if(PlayerPrefs.GetInt ("level") == 7)
		{
			Bus.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = Bus_rigid;


		}else if(PlayerPrefs.GetInt ("level") == 8)
		{
			car.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = car_rigid;


		}else if(PlayerPrefs.GetInt ("level") == 9)
		{
			jeep.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = jeep_rigid;

		}else if(PlayerPrefs.GetInt ("level") == 10)
		{
			Bus.SetActive(true);
			gameObject.GetComponent<HingeJoint>().connectedBody = Bus_rigid;

		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
