/*
 * Each CameraSwitch call deactivates the previous camera and activates the next. Past the end, it
 * turns off cameras 1 through the last and reactivates camera 0. The cycle starts from index 0,
 * which Start sets.
 */
using UnityEngine;

public class CameraSwitcher1 : MonoBehaviour {

	public GameObject[] cameras;
	private int currentIndex;
	private bool FirstTime;
	
	void Start () {
		currentIndex = 0;
		
		FirstTime = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	public void CameraSwitch(){
		
		currentIndex++;
		
		if (currentIndex < cameras.Length)	{
			
			if(currentIndex > 0){
				
				cameras[currentIndex-1].SetActive(false);
			}
			
			cameras[currentIndex].SetActive(true);
			FirstTime = true;
			Debug.Log("inside");
			
		}		
		
		else{
			// The loop starts at 1 because camera 0 is reactivated just below. With 3 cameras, the
			// fourth call hides 1 and 2 and shows 0.
			for(int i = 1; i < cameras.Length; i++)
			{
				cameras[i].gameObject.SetActive(false);
			}
			currentIndex = 0;
			
			if(currentIndex > 0){
				
				cameras[currentIndex-1].SetActive(false);
			}
			cameras[currentIndex].SetActive(true);
			
		}
		
		Debug.Log("Current_Index"+currentIndex);
	}
}
