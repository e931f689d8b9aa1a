/*
 * Static helpers that scale positions and sizes designed for a 960 by 640 layout to the current
 * screen, plus a back-key check and a network check. The get and perc functions map a design
 * coordinate onto a pixel coordinate. The Multi functions stretch x values by the screen's aspect
 * ratio against the design ratio. All results read Screen.width and Screen.height at call time, so
 * they must be called again after a resolution change.
 */
using UnityEngine;

public class Utils {

	/* ------------------------ Get function for Position on the Basis of Width and height ----------------*/

	public static float getX(float valX)
	{
		// The value is turned into a percentage of 960 and back, so 480 on a 1920 wide screen
		// gives 50 then 960.
		float basePerc = (valX / 960) * 100;
        return (basePerc / 100) * Screen.width;
	}
	public static float getY(float valY)
	{
		float basePerc = (valY / 640) * 100;
        return (basePerc / 100) * Screen.height;
	}
    /* ------------------------ Get function for Position on the Basis of percentage width and height ----------------*/
	public bool isBackKeyPressed()
   	{
	    // True only on the frame Escape goes down, so it must be polled every frame; it is an
	    // instance method, unlike the rest.
	    return Input.GetKeyDown(KeyCode.Escape);
   	}
  	public static float percX(float valX)
   	{
		float basePerc = (valX / 960) * 100;
		return (basePerc / 100) * Screen.width;
   	}
   	public static float percY(float valY)
   	{
		float basePerc = (valY / 640) * 100;
		return (basePerc / 100) * Screen.height;
   	}
   	public static Vector3 getVector3(Vector3 vect)
   	{
		// Evaluation runs left to right from a float, so no integer division occurs; on a 960 by
		// 640 screen the factor is 1, and on 1920 by 1080 an x of 3 becomes about 3.56.
		vect.x = vect.x * 640 / 960 * Screen.width / Screen.height;
		return vect;
   	}
   	public static void makeMultiresObject(Transform obj)
   	{
		float objScaleX = obj.localScale.x;
		float newObjScaleX = objScaleX * 640 / 960 * Screen.width / Screen.height;
		obj.localScale = new Vector3(newObjScaleX, obj.localScale.y, obj.localScale.z);
		// Position uses the same factor as scale so the object keeps its place relative to its
		// stretched width.
		float newObjPosX = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;
		obj.localPosition = new Vector3(newObjPosX, obj.localPosition.y, obj.localPosition.z);
   	}

 	public static float getMultiObjectX(Transform obj)
   	{
		float objX = obj.localScale.x;
		return objX * 640 / 960 * Screen.width / Screen.height;
   	}
   	public static float getMultiObjectY(Transform obj)
   	{
		float objY = obj.localScale.y;
		// This uses 960 over 640 instead of 640 over 960, so on a 960 by 640 screen y is
		// multiplied by 2.25, not 1.
		return objY * 960 / 640 * Screen.width / Screen.height;
   	}

	public static float getMultiObjPosX(float x)
   	{
		return x * 640 / 960 * Screen.width / Screen.height;
   	}

    public static bool isInternetConnected()
    {
        // Returns false when the network is NotReachable.
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
    }
}
