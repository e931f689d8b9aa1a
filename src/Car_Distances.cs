/*
 * Reacts to colliders tagged "trali". Entering starts repeated rocket firing on FireInitializer,
 * staying plays each wheel's Animation on every physics step, and leaving cancels the firing and
 * stops the wheel animations.
 */
using UnityEngine;

public class Car_Distances : MonoBehaviour {
	public GameObject FireInitializer;
	public GameObject Wheels;






	void OnTriggerStay(Collider triger)
	{
		if(triger.gameObject.tag.Equals("trali"))
		{

			// Iterates only the direct children of Wheels, and each child needs an Animation
			// component.
			foreach(Transform eachWheel in Wheels.transform)
			{
				
				eachWheel.GetComponent<Animation>().Play();
				
				
			}


			
		}
	}

	void OnTriggerEnter(Collider triger)
	{
		if(triger.gameObject.tag.Equals("trali"))
		{


			// SendMessage reaches every component on FireInitializer's GameObject, so RayCast's
			// public method is found by its name.
			FireInitializer.GetComponent<RayCast>().SendMessage("StartInvokeRepeating");

}

	}

	void OnTriggerExit(Collider triger)
	{
		if(triger.gameObject.tag.Equals("trali"))
		{
			
			
			FireInitializer.GetComponent<RayCast>().SendMessage("CancelInvokeRepeating");


			foreach(Transform eachWheel in Wheels.transform)
			{

				
				eachWheel.GetComponent<Animation>().Stop();
				
				
			}

}
	
		
	}
}
