/*
 * Shows a tutorial on first play. When the Tutorial_Start key is 0, it hides the main and
 * objective canvases, the HUD and map cameras and this object's first child, shows Tutorial_Obj,
 * saves the key as 1, and restores everything after three seconds. On later runs it goes straight
 * to the gameplay view. HelpBtn toggles the tutorial during play, pausing time while it is open,
 * and HelpBtnCross closes it.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {
	public GameObject MainCanvas;
	public GameObject ObjectiveCanvas;
	public GameObject HudCam;
	public GameObject MapCam;
	public GameObject Tutorial_Obj;

	void Start(){
		if(PlayerPrefs.GetInt("Tutorial_Start") == 0){
			MainCanvas.SetActive (false);
			ObjectiveCanvas.SetActive (false);
			HudCam.SetActive (false);
			MapCam.SetActive (false);
			Tutorial_Obj.SetActive (true);
			StartCoroutine (delay ());
			// The key is saved right away, so the tutorial shows only once even if the scene is
			// left during the three seconds.
			PlayerPrefs.SetInt("Tutorial_Start",1);
			PlayerPrefs.Save();
			transform.GetChild(0).gameObject.SetActive(false);
		}
		else{
			transform.GetChild(0).gameObject.SetActive (true);
			Tutorial_Obj.SetActive (false);
			MapCam.SetActive (true);
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so setting timeScale to 0 through HelpBtn during these
	/// three seconds delays the restore.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(3);

		transform.GetChild(0).gameObject.SetActive (true);
		MainCanvas.SetActive (true);
		ObjectiveCanvas.SetActive (true);
		HudCam.SetActive (true);
		Tutorial_Obj.SetActive (false);
		MapCam.SetActive (true);
	}
	
	public void HelpBtn()
	{
		// Closing through this path restores timeScale and the UI as HelpBtnCross does.
		if(Tutorial_Obj.activeInHierarchy)
		{
			HelpBtnCross();
		}
		else
		{
			MainCanvas.SetActive (false);
			HudCam.SetActive (false);
			MapCam.SetActive (false);
			// A timeScale of 0 halts physics and scaled-time waits until HelpBtnCross sets it back
			// to 1.
			Time.timeScale = 0;
			Tutorial_Obj.SetActive(true);

		}
    }

    public void HelpBtnCross() {
        MainCanvas.SetActive(true);
        HudCam.SetActive(true);
        Tutorial_Obj.SetActive(false);
        MapCam.SetActive(true);
        Time.timeScale = 1;
        Tutorial_Obj.SetActive(false);

    }

}
