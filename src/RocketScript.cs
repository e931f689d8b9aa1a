/*
 * Moves the rocket 2 units along its local z on each frame and schedules its destruction 2 seconds
 * out. Hitting a "vehicle" trigger spawns Explosionfires at the vehicle, shrinks Bar's x scale by
 * 0.1, and records a failed level once the scale reaches zero or below.
 */
using UnityEngine;

public class RocketScript : MonoBehaviour {
	
	public GameObject	Bar;
	public GameObject  Explosionfires;
	
	// Update is called once per frame
	void Update () {
		
		
		// The step is per frame rather than per second, so speed follows the frame rate.
		transform.Translate(0,0,2);
		
		Destroy(gameObject,2);
		
	}
	
	void OnCollisionEnter(Collision col)
	{
		
	}
	
	void OnTriggerEnter(Collider cols)
	{
		if(cols.gameObject.tag.Equals("vehicle"))
		{
			
			Instantiate(Explosionfires,cols.gameObject.transform.position,cols.gameObject.transform.rotation);

			Debug.Log("destroyed");

			Bar.transform.localScale -= new Vector3(0.1f,0,0);
			
			// The less-than test also covers a scale pushed below zero by repeated subtractions.
			if( Bar.transform.localScale.x < 0 || Bar.transform.localScale.x == 0)
			{


			PlayerPrefs.SetString("levelState","falied");
			PlayerPrefs.Save();
			
			
			Application.LoadLevel("GameOver");

			}
		
			Destroy(gameObject);
			
		}

	}
	
}
