/*
 * Fires rockets. Start begins calling RocketClones every 0.5 seconds after a first 0.5-second
 * delay, and Car_Distances switches that schedule through the public methods. Each call copies
 * Rocket at this transform, enables its RocketScript and destroys the copy 0.7 seconds later.
 * CheckRaycasting reports whether a "trali" object is within 10 units ahead.
 */
using UnityEngine;

public class RayCast : MonoBehaviour {



	private RaycastHit hit;


	public GameObject Rocket;

	/// <summary>
	/// Holds only the latest copy, and each copy is destroyed on its own timer.
	/// </summary>
	private GameObject Clones;
	// Use this for initialization
	void Start () 
	{
	StartInvokeRepeating();
	}

	public void StartInvokeRepeating()
	{
		InvokeRepeating("RocketClones",0.5f,0.5f);
	}

	public void CancelInvokeRepeating()
	{
		CancelInvoke("RocketClones");
	}

	public void RocketClones()
	{
		Clones = Instantiate(Rocket,transform.position,transform.rotation) as GameObject;
		Clones.SetActive(true);	
		Clones.GetComponent<RocketScript>().enabled = true;

		Destroy(Clones,0.7f);
		
			}

	public bool CheckRaycasting()
	
	{

		Debug.DrawRay(transform.position, transform.forward*10, Color.red);

		if  (Physics.Raycast(transform.position, transform.forward, out hit, 10))
		
		{
			

			
			// Only the nearest hit counts, so a closer untagged object returns false.
			if(hit.transform.tag == "trali")
			{
				Debug.Log("rayyyyyyyyyyyyyy");
				return true;
			}
			
			else
			{
				return false;
			}

		}
		return false;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
