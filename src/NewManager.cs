/*
 * Reads the saved level number in Start, shows it in level, and activates the objects for that
 * level.
 */
using UnityEngine;

public class NewManager : MonoBehaviour {
	public GameObject TowTruck;
	public GameObject FlugTruck;
	public GameObject Plow_2dCamera;
	public GameObject Flug_2dCamera;
	public GameObject TowMainCam;
	public GameObject FlugMainCam;

	public TextMesh level;
	public GameObject FlugTowAnimation;

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key is missing, so with no saved level the text
		// shows 0 and no branch below runs.
		level.text=PlayerPrefs.GetInt("level").ToString();
		// Levels 4 and 6 activate only FlugTowAnimation; levels 1 to 3, 5 and 7 to 10 activate the
		// tow truck with its two cameras; any other number leaves everything as it was. FlugTruck,
		// Flug_2dCamera and FlugMainCam are not touched here.
		if(PlayerPrefs.GetInt("level")==1)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);

		}
		else if(PlayerPrefs.GetInt("level")==2)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("level")==3)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("level")==4)
		{
			FlugTowAnimation.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("level")==5)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("level")==6)
		{
			FlugTowAnimation.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("level")==7)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("level")==8)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}

		else if(PlayerPrefs.GetInt("level")==9)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}

		else if(PlayerPrefs.GetInt("level")==10)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
