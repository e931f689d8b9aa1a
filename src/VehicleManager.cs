/*
 * Drives the gameplay scene's button handlers: switching between an external camera and a view
 * inside the active truck, toggling side mirrors, pausing, resuming, and leaving or restarting the
 * level. Every handler finds the active truck by testing entries 0, 1 and 2 of All_trucks, so that
 * array needs at least three entries. Pause and resume share Time.timeScale, the steering object's
 * Rotation component and the UI canvas, and undo each other step for step. The enums are shared
 * game-wide values for views, analytics events, modes and end states.
 */
using UnityEngine;
using UnityEngine.UI;

public enum GameAnalytics_Views
{
    Main_Menu = 0,
    Level_Selection = 1,
    Vehicle_Selection = 2,
    Mode_Selection = 3,
    Game_Play = 4,
    Game_Over = 5,
};
public enum GameAnalytics_Events
{
    VehicleSelected = 0,
    LevelStarted = 1,
    LevelEnded = 2,
    InAppPurchased = 3
};
public enum GameMode
{
    FreeMode = 0,
    CareerMode = 1,
};
public enum GameOverState
{
    success = 0,
    fail = 1,
    timeUp = 2,
    crashed = 3,
};

/// <summary>
/// touch takes the value 2 because simple starts at 1.
/// </summary>
public enum ControlMode { simple = 1, touch };
public class VehicleManager : MonoBehaviour {

	public GameObject Camera_External;
	/// <summary>
	/// Each truck's first child is the view turned on when the external camera is off, and the
	/// truck's own Renderer is hidden during that view.
	/// </summary>
	public GameObject[] All_trucks;
	public GameObject PauseDialogue;
    /// <summary>
    /// Shown with the in-truck view, while RightSteer and LeftSteer are shown with the external
    /// camera.
    /// </summary>
    public GameObject SteeringCamm;
    public GameObject RightSteer;
    public GameObject LeftSteer;
    public GameObject SteeringObject;
    /// <summary>
    /// Follows the state of whichever SideCamera child was toggled last.
    /// </summary>
    public GameObject SideMirror_Bg;
   
    /// <summary>
    /// Hidden while paused and shown again on resume; may be left unassigned.
    /// </summary>
    public GameObject UICanvas;

    public void Awake()
    {
        // PauseBtn sets timeScale to 0, and the Home and Restart handlers load a scene without
        // restoring it, so resetting it here keeps a reloaded level from starting frozen.
        Time.timeScale = 1;
       

    }
    /// <summary>
    /// Flips the active truck between the external camera and its first child's view, swapping
    /// which steering objects are visible so only one set shows per view.
    /// </summary>
    public void CamSwitchBtn()
	{
        gameObject.GetComponent<AudioSource>().Play();
        
        // call of extrnal camera
        if (All_trucks[0].gameObject.activeInHierarchy)
        {
            // If the external camera is on, switch to the in-truck view and hide the truck body;
            // otherwise do the reverse.
            if (Camera_External.gameObject.activeInHierarchy)
            {
                Camera_External.gameObject.SetActive(false);
                All_trucks[0].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                All_trucks[0].GetComponent<Renderer>().enabled = false;
                SteeringCamm.SetActive(true);
                RightSteer.SetActive(false);
                LeftSteer.SetActive(false);
            }
            else
            {
                Camera_External.gameObject.SetActive(true);
                All_trucks[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                All_trucks[0].GetComponent<Renderer>().enabled = true;
                SteeringCamm.SetActive(false);
                RightSteer.SetActive(true);
                LeftSteer.SetActive(true);
            }
        }
        else if (All_trucks[1].gameObject.activeInHierarchy)
        {
            if (Camera_External.gameObject.activeInHierarchy)
            {
                Camera_External.gameObject.SetActive(false);
                All_trucks[1].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                All_trucks[1].GetComponent<Renderer>().enabled = false;
                SteeringCamm.SetActive(true);
                RightSteer.SetActive(false);
                LeftSteer.SetActive(false);
            }
            else
            {
                Camera_External.gameObject.SetActive(true);
                All_trucks[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                All_trucks[1].GetComponent<Renderer>().enabled = true;
                SteeringCamm.SetActive(false);
                RightSteer.SetActive(true);
                LeftSteer.SetActive(true);
            }
            
        }
        // This test is separate from the else-if chain above, so it runs whichever earlier branch
        // was taken.
        if (All_trucks[2].gameObject.activeInHierarchy)
        {
            if (Camera_External.gameObject.activeInHierarchy)
            {
                Camera_External.gameObject.SetActive(false);
                All_trucks[2].gameObject.transform.GetChild(0).gameObject.SetActive(true);
                All_trucks[2].GetComponent<Renderer>().enabled = false;
                SteeringCamm.SetActive(true);
                RightSteer.SetActive(false);
                LeftSteer.SetActive(false);
            }
            else
            {
                Camera_External.gameObject.SetActive(true);
                All_trucks[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
                All_trucks[2].GetComponent<Renderer>().enabled = true;
                SteeringCamm.SetActive(false);
                RightSteer.SetActive(true);
                LeftSteer.SetActive(true);
            }

        }
    }
    /// <summary>
    /// For each active truck, toggles every child named exactly "SideCamera" and sets the mirror
    /// background to match it.
    /// </summary>
    public void SwitchCam_SideMirrors()
    {
        gameObject.GetComponent<AudioSource>().Play();
        if (All_trucks[0].gameObject.activeInHierarchy)
        {
            foreach (Transform child in All_trucks[0].gameObject.transform)
            {


                // Only direct children are searched, and the name comparison is case-sensitive.
                if (child.gameObject.name.Equals("SideCamera"))
                {
                    if (child.gameObject.activeInHierarchy)
                    {
                        child.gameObject.SetActive(false);
                        SideMirror_Bg.SetActive(false);
                        Debug.Log("inside");
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        SideMirror_Bg.SetActive(true);
                        Debug.Log("Outside");
                    }
                }

            }
        }
        // Each truck is tested on its own, so more than one active truck would each be toggled.
        if (All_trucks[1].gameObject.activeInHierarchy)
        {
            foreach (Transform child in All_trucks[1].gameObject.transform)
            {


                if (child.gameObject.name.Equals("SideCamera"))
                {
                    if (child.gameObject.activeInHierarchy)
                    {
                        child.gameObject.SetActive(false);
                        SideMirror_Bg.SetActive(false);
                        Debug.Log("inside");
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        SideMirror_Bg.SetActive(true);
                        Debug.Log("Outside");
                    }

                }
            }


        }
        if (All_trucks[2].gameObject.activeInHierarchy)
        {
            foreach (Transform child in All_trucks[2].gameObject.transform)
            {


                if (child.gameObject.name.Equals("SideCamera"))
                {
                    if (child.gameObject.activeInHierarchy)
                    {
                        child.gameObject.SetActive(false);
                        SideMirror_Bg.SetActive(false);
                        Debug.Log("inside");
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                        SideMirror_Bg.SetActive(true);
                        Debug.Log("Outside");

                    }
                }


            }
        }

    }
    /// <summary>
    /// Freezes gameplay: time stops, the steering object's Rotation component is turned off and the
    /// HUD canvas is hidden.
    /// </summary>
    public void PauseBtn()
	{
       
        if (PauseDialogue != null)
        {
            PauseDialogue.SetActive(true);
        }
            // A timeScale of 0 halts physics and scaled time, but Update still runs, which is why
            // Rotation is disabled separately below.
            Time.timeScale = 0;

        // SteeringObject must carry a Rotation component, or this line throws.
        SteeringObject.GetComponent<Rotation>().enabled = false;

        gameObject.GetComponent<AudioSource>().Play();
        #region commentAds
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
            {
            }
        }
        #endregion Ads
        if(UICanvas != null)
        {
            UICanvas.SetActive(false);
        }


    }

	/// <summary>
	/// Reverses PauseBtn, restoring timeScale to 1, re-enabling Rotation and showing the canvas.
	/// </summary>
	public void ResumeBtn()
	{

        if (PauseDialogue != null)
        {
            PauseDialogue.SetActive(false);
        }
            Time.timeScale = 1;

        SteeringObject.GetComponent<Rotation>().enabled = true;

        gameObject.GetComponent<AudioSource>().Play();

        if (UICanvas != null)
        {
            UICanvas.SetActive(true);
        }



    }

	public void PauseBtn_To_Home()
	{
		gameObject.GetComponent<AudioSource>().Play();
        // An unset preference reads as 0, so the ad shows unless remove-ads has been stored with a
        // nonzero value.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }
        
            // Loads the scene named "MainMenu", which must be in the build's scene list.
            Application.LoadLevel("MainMenu");
    }

	public void PauseBtn_To_Restart()
	{
		gameObject.GetComponent<AudioSource>().Play();
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }
        // Reloads the current scene by index, which runs Awake again and resets timeScale.
        Application.LoadLevel (Application.loadedLevel);
	}
    /// <summary>
    /// Forces truck 0 into the external view without checking which truck is active and without the
    /// click sound.
    /// </summary>
    public void CameChangeOnCraneActivity()
    {
        Camera_External.gameObject.SetActive(true);
        All_trucks[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        All_trucks[0].GetComponent<Renderer>().enabled = true;
        SteeringCamm.SetActive(false);
        RightSteer.SetActive(true);
        LeftSteer.SetActive(true);

    }
}
