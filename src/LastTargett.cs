using UnityEngine;
using System.Collections;

public class LastTargett : MonoBehaviour {

	void OnTriggerEnter(Collider colll)
    {
        // Only objects tagged car finish the level.
        if ( colll.gameObject.tag.Equals("car")  )
        {
            Debug.Log("Compledted---------");
            StartCoroutine(delayyy());

        }
    }

    IEnumerator delayyy()
    {
               
        // The one second pause lets the finish be seen before the result scene loads.
        yield return new WaitForSeconds(1.0f);
        PlayerPrefs.SetString("levelState", "completed");
        PlayerPrefs.Save();
        Application.LoadLevel("GameOver");
 


    }

}
