/*
 * Runs when an objective is reached. After 3.4 seconds, DelayPRevious hides PreviousObjective,
 * unfreezes the player truck and shows the HUD canvas and camera. For levels other than 7 to 10,
 * Delay also marks the level completed and loads GameOver after the same wait. Levels 7 to 9
 * instead activate a follow-up objective, and level 10 does neither.
 */
using UnityEngine;
using System.Collections;

public class NextObjective : MonoBehaviour {

	public GameObject[] NextObjective_After_Drop;
	public GameObject PreviousObjective;
	public GameObject PlayerTruck;
	public GameObject Canvas_Objects;
	public GameObject HudCam;
	// Use this for initialization
	void Start () {

		StartCoroutine(DelayPRevious());
		Debug.Log(PlayerPrefs.GetInt("level"));
		if(PlayerPrefs.GetInt("level") != 7 && PlayerPrefs.GetInt("level") != 8 && PlayerPrefs.GetInt("level") != 9 && PlayerPrefs.GetInt("level") != 10)
		{
		
		StartCoroutine(Delay());
		Debug.Log("insidddddddddddddddddddddddddddddddddddddd");
		}
		else
		{


			if(PlayerPrefs.GetInt("level") == 7)
			{
				// Levels 8 and 9 both use index 1, so NextObjective_After_Drop needs at least two
				// entries.
				NextObjective_After_Drop[0].SetActive(true);				
			}
			else if(PlayerPrefs.GetInt("level") == 8)
			{
				NextObjective_After_Drop[1].SetActive(true);	
			}

			if(PlayerPrefs.GetInt("level") == 9)
			{
				NextObjective_After_Drop[1].SetActive(true);				
			}

			StartCoroutine(DelayPRevious());

			Debug.Log("Calllllllllllllllll");

		}
	}

	IEnumerator Delay()

	{
		
		yield return new WaitForSeconds(3.4f);	


		// GameOver's screen reads this exact "completed" string to unlock the next level.
		PlayerPrefs.SetString("levelState","completed");
		
		PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
		
	}

	IEnumerator DelayPRevious()

	{
		Debug.Log("insideeeeeeeeeeeeeeeeCccccccccccccccccc");
		yield return new WaitForSeconds(3.4f);	

	

		PreviousObjective.SetActive(false);
		
			PlayerTruck.GetComponent<Rigidbody>().isKinematic = false;
			
			Canvas_Objects.SetActive(true);
		
		   HudCam.SetActive(true);



	}
}
