/*
 * In Awake, activates each car whose object name exactly equals the string saved under the "Truck"
 * preference.
 */
using UnityEngine;

public class Carchoice : MonoBehaviour {

	public GameObject[] cars;
	void Awake () {

		for(int i = 0; i < cars.Length; i++)
		{
			if(cars[i].gameObject.name.Equals(PlayerPrefs.GetString("Truck")))
			{
				cars[i].gameObject.SetActive(true);
			}
		}
	}

	void Start () {
	
	}
}
