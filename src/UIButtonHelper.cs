/*
 * Collects small handlers for UI buttons: scene loading by build index, quitting, dialog toggles,
 * and calls into AGameUtils for feedback, more apps and rating. LoadNext_Level advances
 * GameManager.instance.LevelNumber before loading and wraps back to 1 after the last level.
 * Rate_Us saves that the player rated, then swaps the dialogs.
 */
using UnityEngine;

public class UIButtonHelper : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void feedBack()
    {
        AGameUtils.SendFeedbackMail();
    }

    public void Load_Level(int load_level)
    {
        print("[UIButtonHelper]           Load_Level");

        Application.LoadLevel(load_level);
    }

    public void More_Apps()
    {
        print("[UIButtonHelper]           More_Apps");
        AGameUtils.moreAppsLink();
    }

    public void RateUs()
    {
        print("[UIButtonHelper]           RateUs");
        AGameUtils.rateUsLink();
    }

    public void Rate_Us(GameObject Rate_us_dialogue, GameObject GameOver_Dilogue)
    {
        print("[UIButtonHelper]           Rate_Us");

        // Saved at once so the choice persists even if the app quits.
        PlayerPrefs.SetString("rateUsDialog", "rated");
        PlayerPrefs.Save();
        GameOver_Dilogue.SetActive(true);
        Rate_us_dialogue.SetActive(false);

    }

    public void Exit_Yes()
    {
        print("[UIButtonHelper]           Exit_Yes");
        Application.Quit();

    }

    public void Exit_No(GameObject Exit_Dilougue)
    {
        print("[UIButtonHelper]           Exit_No");
        Exit_Dilougue.SetActive(false);
    }
    public void LoadNext_Level(int load_level)
    {
        print("[UIButtonHelper]           LoadNext_Level");

        // Wrap-around: if TotalLevels is 10, level 10 becomes 1 and level 4 becomes 5.
        if (GameManager.instance.LevelNumber == GameConfigurations.TotalLevels)
        {
            GameManager.instance.LevelNumber = 1;
        }
        else
        {
            GameManager.instance.LevelNumber++;
        }
        Application.LoadLevel(load_level);
    }

    public void Toggle_GameObject_ActiveState(GameObject go)
    {
        print("[UIButtonHelper]           Toggle_GameObject_ActiveState");
        // Flips only the object's own flag; under an inactive parent it stays hidden even when set
        // active.
        go.SetActive(!go.activeSelf);
    }

    public void Restart_Level(GameObject next)
    {
        print("[UIButtonHelper]           Restart_Level");

    }

    public void SetActive_True(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetActive_False(GameObject obj)
    {
        obj.SetActive(false);
    }
}
