/*
 * Slides objectToBeTraslated along one chosen axis while enable is set, and inOut picks the
 * direction; MobileCraneControlsManager sets both flags each frame. Each frame moves speedindex
 * times frame time, for example 2 × 0.02 s = 0.04 units, until localPosition on that axis passes
 * max or min.
 */
using UnityEngine;

public class CraneArmInOut : MonoBehaviour 
{

	public enum MoveOnAxis
	{
		x,y,z
	}

	public bool inOut;
	public bool enable;
	
	public float max;
	public float min;
	public float speedindex=2f;
	private float value;

	public MoveOnAxis axis = MoveOnAxis.x;
	public GameObject objectToBeTraslated;
	void Start () 
	{
		value=objectToBeTraslated.transform.localPosition.y;
	}

	
	// Update is called once per frame
	void Update () 
	{
		if(enable)
		{
			value=objectToBeTraslated.transform.localPosition.y;
			if(inOut)
			{
				movePositive();
			}
			else{
				moveNegative();
			}
		}
	}

	/// <summary>
	/// The limit is tested before moving, so the last step can pass max by up to one step.
	/// Translate moves in the object's own space by default, while the test reads localPosition in
	/// the parent's space.
	/// </summary>
	void movePositive()
	{
		value=speedindex*Time.deltaTime;
		if(axis==MoveOnAxis.x)
		{
			if(objectToBeTraslated.transform.localPosition.x<max)
			{
				objectToBeTraslated.transform.Translate (value,0,0);
			}
		}
		if(axis==MoveOnAxis.y)
		{
			if(objectToBeTraslated.transform.localPosition.y<max)
			{
				objectToBeTraslated.transform.Translate (0,value,0);
			}
		}
		if(axis==MoveOnAxis.z)
		{
			if(objectToBeTraslated.transform.localPosition.z<max)
			{
				objectToBeTraslated.transform.Translate (0,0,value);
			}
		}
	}
	
	void moveNegative()
	{
		value=-1*(speedindex*Time.deltaTime);
		
		if(axis==MoveOnAxis.x)
		{
			if(objectToBeTraslated.transform.localPosition.x>min)
			{
				objectToBeTraslated.transform.Translate (value,0,0);
			}
		}
		if(axis==MoveOnAxis.y)
		{
			if(objectToBeTraslated.transform.localPosition.y>min)
			{
				objectToBeTraslated.transform.Translate (0,value,0);
			}
		}
		if(axis==MoveOnAxis.z)
		{
			if(objectToBeTraslated.transform.localPosition.z>min)
			{
				objectToBeTraslated.transform.Translate (0,0,value);
			}
		}
	
	}
}
