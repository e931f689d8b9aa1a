using UnityEngine;

/// <summary>
/// Hides the truck, canvas and camera at start so the garbage animation plays alone.
/// </summary>
public class MainPartgarbageAnimation : MonoBehaviour {
	public GameObject PlayerTruck;
	public GameObject CanvasObj;
	public GameObject Came;
	public GameObject Pausee;
	// Use this for initialization
	void Start () {
		CanvasObj.SetActive (false);
		PlayerTruck.SetActive (false);
		Came.SetActive (false);
		// The pause object is optional in some scenes.
		if(Pausee!=null){
			Pausee.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
