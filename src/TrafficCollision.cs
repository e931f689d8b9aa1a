/*
 * Shrinks Bar's x scale by 0.1 on each collision with a "traffic" object. Once the scale reaches
 * zero or below, it records a failed level and loads GameOver. CheckRaycasting looks 20 units
 * ahead, and an "ObjectivePoint" hit pauses the Animator on "Player" until StopBikess turns it
 * back on 4 seconds later.
 */
using UnityEngine;
using System.Collections;

public class TrafficCollision : MonoBehaviour {

	public GameObject Bar;
	private RaycastHit hit;


	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision colsn)
	{
		if(colsn.gameObject.tag.Equals("traffic"))
		{

		Bar.transform.localScale -= new Vector3(0.1f,0,0);
		
		// Catches both an exact zero and a negative scale left by repeated subtractions.
		if( Bar.transform.localScale.x < 0 || Bar.transform.localScale.x == 0)
		{
			PlayerPrefs.SetString("levelState","falied");
			PlayerPrefs.Save();
			
	
			Application.LoadLevel("GameOver");
			
		}
		
		
		}



	}

	IEnumerator StopBikess()
	
	{
		yield return new WaitForSeconds(4.0f);

		// Restarts the Animator that CheckRaycasting disabled.
		GameObject.Find("Player").GetComponent<Animator>().enabled = true;
		
	}

	public bool CheckRaycasting()
	
	{
		
		Debug.DrawRay(transform.position, transform.forward*20, Color.red);
		if (Physics.Raycast(transform.position, transform.forward,out hit, 20))
		{
			Debug.Log("ray hit object:"+hit.transform.gameObject.name);
			
			
			// Only the nearest hit is tested, and each call that sees the objective starts another
			// 4-second timer.
			if(hit.transform.tag == "ObjectivePoint")
			{
				Debug.Log("rayyyyyyyyyyyyyy");


				GameObject.Find("Player").GetComponent<Animator>().enabled = false;

				StartCoroutine(StopBikess());
				
				return true;
			}

		}
		
		return false;
	}

	// Update is called once per frame
	void Update () {
	}
}
