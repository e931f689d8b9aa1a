/*
 * When a tagged object enters, it waits three seconds and then swaps the previous truck and towed
 * object for the next pair.
 */
using UnityEngine;
using System.Collections;

public class SecondTowAnimation : MonoBehaviour {

	public string ObjectTag = "Default";
	public GameObject PreviousTruck_Tow;
	public GameObject Previous_Towing_Object;
	public GameObject NextTruck_Tow;
	public GameObject NextTowing_Object;
	public GameObject Previous_Tow_truck_2d;
	void OnTriggerEnter(Collider collidedObject)
	{
			if ( collidedObject.tag == ObjectTag)
			{
					StartCoroutine(SecondTowDelay());
			}
	}
		
	IEnumerator SecondTowDelay()
	{
			yield return new WaitForSeconds(3.0f);
			// The collider is disabled only after the delay, so re-entries during those three
			// seconds start more coroutines.
			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			Previous_Tow_truck_2d.SetActive(false);
			PreviousTruck_Tow.SetActive(false);
			Previous_Towing_Object.SetActive(false);
			NextTowing_Object.SetActive(true);
			NextTruck_Tow.SetActive(true);
	}
}
