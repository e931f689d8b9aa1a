/*
 * When an object tagged car enters this trigger, it waits one second, saves the level as completed
 * and loads the GameOver scene.
 */
using UnityEngine;
using System.Collections;

public class LastTargett : MonoBehaviour {

	void OnTriggerEnter(Collider col)
    {
        if ( col.gameObject.tag.Equals("car")  )
        {
            Debug.Log("Compledted---------");
            StartCoroutine(delay());

        }
    }

    IEnumerator delay()
    {
               
        yield return new WaitForSeconds(1.0f);
        PlayerPrefs.SetString("levelState", "completed");
        PlayerPrefs.Save();
        Application.LoadLevel("GameOver");
 


    }

}
