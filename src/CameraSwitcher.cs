/*
 * Each touch-down on this object's DialogButton deactivates every camera and then activates the
 * next one in order. The index wraps to 0 after the last camera.
 */
using UnityEngine;

public class CameraSwitcher : MonoBehaviour {

	public GameObject[] cameras;
	private int currentIndex;
	void Start () {
		gameObject.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject>(switchCamera);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void switchCamera(GameObject obj){
		Debug.Log ("Camera Switcher Hit, cameras.length:" + cameras.Length);
		for (int i = 0; i < cameras.Length; i++)
			{
			cameras[i].SetActive(false);
	}
		// currentIndex starts at 0, so the first press shows camera 1. With 3 cameras the presses
		// show 1, 2, then 0, because 3 wraps to 0.
		currentIndex++;
		Debug.Log ("CurrentIndexCamera" + currentIndex);
		if (currentIndex < cameras.Length) {
			cameras [currentIndex].SetActive (true);
		} else {
			currentIndex = 0;
			cameras[currentIndex].SetActive(true);
		}
	}

	void OnDisable(){
	}
}
