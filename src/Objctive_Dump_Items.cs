/*
 * Activates the stone or mud load in Start according to Elements_Value; with none, both keep the
 * active state set in the scene.
 */
using UnityEngine;

public class Objctive_Dump_Items : MonoBehaviour 
{
	public enum ConstructionElements
	{
		none,
		Stone,
		Mud

	}
	
	public ConstructionElements Elements_Value=ConstructionElements.none;

	
	public GameObject Stones_;
	
	public GameObject Mud_;

	// Use this for initialization
	void Start ()
	{
		if (Elements_Value == ConstructionElements.Stone)
		{
			Stones_.SetActive(true);
		}
		else if (Elements_Value == ConstructionElements.Mud)
		{
			Mud_.SetActive(true);
		}
	}
	

}
