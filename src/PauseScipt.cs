/*
 * Pauses and resumes gameplay by setting Time.timeScale, toggling the pause dialogue and hiding or
 * showing the driving buttons. gamePaused keeps PauseGame and ResumeGame from repeating a state.
 */
using UnityEngine;

public class PauseScipt : MonoBehaviour {
	public GameObject pauseDialouge;
	bool gamePaused;
	public GameObject Race,Break,Slide,Water,CameraBtn,helpBtn;
	bool press;
	// Use this for initialization
	void Start () {
		press=false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void PauseGame()
	{
		if(!gamePaused)
		{
			pauseGame();
		}
	}

	public void ResumeGame()
	{
		if(gamePaused)
		{
			resumeGame();
		}
		
		// Steering is looked up by name on every call and re-enabled even when the game was not
		// paused; Find only returns active objects.
		GameObject.Find ("Steering").GetComponent<Rotation> ().enabled = true;
	}

	// pause butto action
	public void PauseButtonAction()
	{
		// This button path hides the controls itself; pauseGame alone leaves them visible.
		Race.SetActive(false);
		Break.SetActive(false);
		Slide.SetActive(false);
		Water.SetActive(false);
		CameraBtn.SetActive(false);
		helpBtn.SetActive(false);
		pauseGame ();
		GameObject.Find ("Steering").GetComponent<Rotation> ().enabled = false;
	}

	public void pauseGame()
	{
		showPauseDialouge ();
		Time.timeScale = 0;
		gamePaused=true;
	}

	public void resumeGame()
	{
		Race.SetActive(true);
		Break.SetActive(true);
		Slide.SetActive(true);
		Water.SetActive(true);
		CameraBtn.SetActive(true);
		helpBtn.SetActive(true);
		Time.timeScale = 1;
		gamePaused=false;
		pauseDialouge.SetActive (false);
	}

	public void showPauseDialouge()
	{
		pauseDialouge.SetActive (true);
	}

	void OnDisable()
	{
	}

	// restart butto action
	public void restartButtonAction()
	{
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
	}

	// mainmeu butto action
	public void mainmeuButtonAction()
	{
		Time.timeScale = 1;
		MoPubAds.hideBanner(false);
		Application.LoadLevel("MainMenu");
	}
}
