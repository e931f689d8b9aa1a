/*
 * Runs once when its objective step becomes active: it asks the ControlsShifter on the root object
 * to switch control mode, can play the dump animation and let the chosen load fall, and on the
 * last step records completion and opens the GameOver scene.
 */
using UnityEngine;
using System.Collections;

public class ObjctiveAction : MonoBehaviour 
{
	public enum ConstructionElements
	{
		none,
		Stone,
		Mud
	}
	public ConstructionElements Elements_Value=ConstructionElements.none;
	
	public enum Enable_Control
	{
		none,
		crane,
		vehicleControl
	}
	
	public Enable_Control Control_Value=Enable_Control.none;

	public GameObject DumpPArt1,DumpPArt2;

	public GameObject Stones_;

	public GameObject Mud_;

	public bool PlayDumperAnimation=false;

	public bool isLast=false;

	// Use this for initialization
	void Start ()
	{
		if (Control_Value == Enable_Control.crane)
		{
			this.gameObject.transform.root.GetComponent<ControlsShifter>().SendMessage("EnableCraneControls");
		}
		else if (Control_Value == Enable_Control.vehicleControl)
		{
			this.gameObject.transform.root.GetComponent<ControlsShifter>().SendMessage("EnableVehicleControl");
		}

		if (PlayDumperAnimation) 
		{
			DumpPArt1.GetComponent<Animation>().Play();
			DumpPArt2.GetComponent<Animation>().Play();

			if(Elements_Value==ConstructionElements.Stone)
			{
				foreach(Transform rbw in Stones_.transform)
				{
					// Adding a Rigidbody to each child of the load hands that piece to physics, so
					// it starts falling under gravity.
					rbw.gameObject.AddComponent<Rigidbody>();
				}
			}
			else if(Elements_Value==ConstructionElements.Mud)
			{
				foreach(Transform rbw in Mud_.transform)
				{
					rbw.gameObject.AddComponent<Rigidbody>();
				}
			}

			DumpPArt1.transform.root.transform.GetChild(1).gameObject.SetActive(true);
		}
		if(isLast)
		{
			Debug.Log("Completed");
			StartCoroutine(delay());
		}
	}

	IEnumerator delay()
	{
		// WaitForSeconds counts scaled time, so while timeScale is 0 the completion is held off.
		yield return new WaitForSeconds(3.0f);
		PlayerPrefs.SetString("levelState","completed");
		PlayerPrefs.Save ();
		Application.LoadLevel("GameOver");
	}
}
