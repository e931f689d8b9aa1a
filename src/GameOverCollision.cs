/*
 * Any object entering this trigger ends the level. The "car" Rigidbody is frozen by making it
 * kinematic, and the "Strip" shows and animates "Game Over". Two seconds later the level is marked
 * failed and the GameOver scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOverCollision : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		Debug.Log("GAmeOver");
		GameObject.FindWithTag("car").GetComponent<Rigidbody>().isKinematic = true;
		GameObject.Find("Strip").GetComponentInChildren<Text>().text = "Game Over";
		GameObject.Find("Strip").gameObject.GetComponent<Animation>().Play();

		StartCoroutine(delay());
	}
	IEnumerator delay()
	{

		yield return new WaitForSeconds(2);

		PlayerPrefs.SetString("levelState","falied");
		
		PlayerPrefs.Save();
		Application.LoadLevel("GameOver");
	}
	
}
