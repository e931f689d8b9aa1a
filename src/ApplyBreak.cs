/*
 * Touch start and end handlers that only write debug log messages.
 */
using UnityEngine;

public class ApplyBreak : MonoBehaviour {




	public  VehicleControl driveScript;

	public void clickStart(){
		Debug.Log("Accelrate Touch Begin");
	}
	public void clickEnd(){
		Debug.Log(" Accelrate Touch End");
		
	}
}
