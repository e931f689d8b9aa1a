/*
 * Play is handed from the excavator crane to the dump truck. Start loads an interstitial ad on
 * mobile when the ads preference allows it, then places both vehicles for the saved level.
 * EnableCraneControls shows the crane UI and hides the driving controls. EnableVehicleControl does
 * the reverse and turns on the truck's driving and physics.
 */
using UnityEngine;

public class ControlsShifter : MonoBehaviour {

	public GameObject[] vehicleControls_;
	public GameObject CraneControls;
	public GameObject Crane;
	public GameObject DumpTruck;
	public GameObject Cam;
	
	
	public GameObject[] DumpTruckPositions;
	public GameObject[] ExavatorPositions;
	
	public GameObject ControlsInfo;
	public GameObject DumpArrow;
	
	void Start () {

		
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			
			// GetInt returns 0 for a missing key, so ads load unless the preference has been set
			// to something other than 0.
			if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
			{
				MoPubAds.hideBanner(true);
				MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
				
			}
		}
		
		// Levels 3 and 9 use position index 0 and level 6 uses index 1. Any other level keeps the
		// scene positions.
		switch (PlayerPrefs.GetInt("level")) {
		case 3: 
			// Position is copied in world space, but rotation is copied as local angles.
			DumpTruck.transform.position = DumpTruckPositions[0].transform.position;
			DumpTruck.transform.localEulerAngles = DumpTruckPositions[0].transform.localEulerAngles;
			Crane.transform.position = ExavatorPositions[0].transform.position;
			Crane.transform.localEulerAngles = ExavatorPositions[0].transform.localEulerAngles;
			break;
		case 6: 
			DumpTruck.transform.position = DumpTruckPositions[1].transform.position;
			DumpTruck.transform.localEulerAngles = DumpTruckPositions[1].transform.localEulerAngles;
			Crane.transform.position = ExavatorPositions[1].transform.position;
			Crane.transform.localEulerAngles = ExavatorPositions[1].transform.localEulerAngles;
			break;
		case 9: 
			DumpTruck.transform.position = DumpTruckPositions[0].transform.position;
			DumpTruck.transform.localEulerAngles = DumpTruckPositions[0].transform.localEulerAngles;
			Crane.transform.position = ExavatorPositions[0].transform.position;
			Crane.transform.localEulerAngles = ExavatorPositions[0].transform.localEulerAngles;
			break;			
		} 

	}

	public void EnableCraneControls(){

		CraneControls.SetActive(true);
		// The crane's first child is switched on here, and the main Cam is switched off.
		Crane.transform.GetChild(0).gameObject.SetActive(true);
		Cam.SetActive (false);
		for(int i = 0 ; i < vehicleControls_.Length; i++)
		{
			vehicleControls_[i].gameObject.SetActive(false);
		}
	}
	public void EnableVehicleControl(){
		
		Crane.SetActive(false);
		Cam.SetActive (true);
		// The tags are set before UpdateTagInfo is sent at the end, so anything that message reads
		// sees the new tags.
		DumpTruck.tag = "SnowTruck";
		DumpTruck.transform.GetChild(0).tag = "View";
		CraneControls.SetActive(false);
		DumpTruck.GetComponent<VehicleControl>().enabled = true;
		// Turning kinematic off lets physics and VehicleControl move the truck.
		DumpTruck.GetComponent<Rigidbody>().isKinematic = false;
		for(int i = 0 ; i < vehicleControls_.Length; i++)
		{
			vehicleControls_[i].gameObject.SetActive(true);
		}
		// ControlsInfo must carry a TruckControls component that receives the UpdateTagInfo
		// message.
		ControlsInfo.GetComponent<TruckControls> ().SendMessage ("UpdateTagInfo");
		DumpArrow.SetActive (true);
		
	}



}
