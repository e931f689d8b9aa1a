/*
 * Turns objectToBeRotated about one chosen axis while enable is set, with rotate picking the
 * direction, until that axis's local Euler angle passes max or min. The step is speedIndex degrees
 * per second times frame time, for example 3 × 0.02 s = 0.06 degrees per frame.
 */
using UnityEngine;

public class CraneArmRotation : MonoBehaviour {
	public enum RotationAxis
	{
		x,y,z
	}
	public RotationAxis axis=RotationAxis.z;

	public bool rotate;
	public bool enable;
	
	public float max;
	public float min;
	public float speedIndex=3f;
	private float value;

	public GameObject objectToBeRotated;
	
	// Use this for initialization
	void Start () {
		value=objectToBeRotated.transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(enable)
		{
			value=objectToBeRotated.transform.localPosition.y;
			if(rotate)
			{
				rotatePositive();
			}
			else{
				rotateNagetive();
			}
		}
	}
	
	void rotatePositive()
	{
		value=speedIndex*Time.deltaTime;
		if(axis==RotationAxis.z)
		{
			// eulerAngles reports each angle in the 0 to 360 range, so max and min are compared in
			// that range rather than as signed angles.
			if(objectToBeRotated.transform.localRotation.eulerAngles.z<max)
			{
				objectToBeRotated.transform.Rotate (0,0,value);
			}
		}
		if(axis==RotationAxis.y )
		{
			if(objectToBeRotated.transform.localRotation.eulerAngles.y<max)
			{
				objectToBeRotated.transform.Rotate (0,value,0);
			}
		}
		if(axis==RotationAxis.x)
		{
			if(objectToBeRotated.transform.localRotation.eulerAngles.x<max)
			{
				objectToBeRotated.transform.Rotate (value,0,0);
			}
		}

	}
	
	void rotateNagetive()
	{
		// Negating the step turns the other way; the min test runs before the turn, so one step
		// can pass min.
		value=-1*(speedIndex*Time.deltaTime);
		
		if(axis==RotationAxis.z)
		{
			if(objectToBeRotated.transform.localRotation.eulerAngles.z>min)
			{
				objectToBeRotated.transform.Rotate (0,0,value);
			}
		}
		if(axis==RotationAxis.y )
		{
			if(objectToBeRotated.transform.localRotation.eulerAngles.y>min)
			{
				objectToBeRotated.transform.Rotate (0,value,0);
			}
		}
		if(axis==RotationAxis.x)
		{
			if(objectToBeRotated.transform.localRotation.eulerAngles.x>min)
			{
				objectToBeRotated.transform.Rotate (value,0,0);
			}
		}
	}
}
