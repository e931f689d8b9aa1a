/*
 * Turns objectToBeRotated about its Y axis between min and max while enable is set, with rotate
 * choosing the direction. speedIndexFector scales speedIndex, so 3 × 1 degrees per second at 0.02
 * s frames gives 0.06 degrees per frame; the limits are compared with eulerAngles in the 0 to 360
 * range.
 */
using UnityEngine;

public class CraneBaseRotation : MonoBehaviour {

	public bool rotate;
	public bool enable;
	
	public float max;
	public float min;
	public float speedIndex=3f;
	public float speedIndexFector=1f;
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
		value=speedIndex*speedIndexFector*Time.deltaTime;
			if(objectToBeRotated.transform.localRotation.eulerAngles.y<max)
			{
				objectToBeRotated.transform.Rotate (0,value,0);
			}
	
	}
	
	void rotateNagetive()
	{
		value=-1*(speedIndex*speedIndexFector*Time.deltaTime);
		
			if(objectToBeRotated.transform.localRotation.eulerAngles.y>min)
			{
				objectToBeRotated.transform.Rotate (0,value,0);
			}
	
	}
}
