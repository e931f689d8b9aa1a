/*
 * Handles the buttons of a rate-us dialog, and each button returns to the game-over screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RateUsScript : MonoBehaviour {

	public GameObject gameover;
	public GameObject ilikeit;
	public GameObject notNow;
	public GameObject feedback;
	public GameObject RateUsDialogue;

	// Use this for initialization
	void Start () {
		
		
	}

	public void rateUsAction()
	{
		// The saved "rated" value is written before the link opens, so it persists even if the app
		// loses focus.
		PlayerPrefs.SetString("rateUsDialog", "rated");
		PlayerPrefs.Save();
		AGameUtils.rateUsLink();
		gameover.SetActive(true);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike rateUsAction, this hides RateUsDialogue rather than this object.
	/// </summary>
	public void notNowAction()
	{
		gameover.SetActive(true);
		RateUsDialogue.SetActive(false);
	}

	public void feedbackAction()
	{
		AGameUtils.SendFeedbackMail();
		gameover.SetActive(true);
		RateUsDialogue.SetActive(false);
		
	}
	
}
