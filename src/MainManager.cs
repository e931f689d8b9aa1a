/*
 * Holds main-menu object references, and its Start does nothing.
 */
using UnityEngine;

public class MainManager : MonoBehaviour {


	public GameObject MainMenuCanvas;
	public GameObject MainCam;
	public GameObject TruckSelection;

	void Start () {
	}
}
