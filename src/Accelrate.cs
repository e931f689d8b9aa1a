/*
 * clickStart writes a debug log message and clickEnd has an empty body.
 */
using UnityEngine;

public class Accelrate : MonoBehaviour
{
	public VehicleControl driveScript;
		
	public void clickStart(){
		Debug.Log("Accelrate Touch Begin");
	}

	public void clickEnd(){


	}

}
