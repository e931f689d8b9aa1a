/*
 * Runs the gameplay scene: it hides the banner, deactivates every child level and turns on the one
 * whose number is saved under "level". Children are indexed from zero and saved numbers start at
 * one, so saved level 3 activates the third child. On the static level-completed event it records
 * completion, forwards the message to driveScript and loads GameOver after one second; the two
 * objective events are only logged.
 */
using UnityEngine;
using System.Collections;


public class LevelManager : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject gameOverDialouge;
    public DriveScript driveScript;
    private GameObject currentLevel;
    public GameObject Snow_Truck_2d;
    public GameObject Truck_2d;
    public GameObject OilTruck;
    public GameObject timer_;



    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
    }


    /// <summary>
    /// Analytics is initialised again each time the app resumes; pausing does nothing.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
        else
        {
            AGameUtils.initAnalytics();

        }
    }
    // Use this for initialization
    void Start()
    {
        MoPubAds.hideBanner(true);
        
        
        


        Debug.Log("start called");
        // Children are taken in hierarchy order, so that order must match the level numbering.
        levels = new GameObject[this.transform.childCount];

        for (int i = 0; i < this.transform.childCount; i++)
        {
            levels[i] = this.transform.GetChild(i).gameObject;
            levels[i].SetActive(false);
        }

        ActivateCurrentLevel();

    }





    void OnEnable()
    {
        Debug.Log("enabled called");
        LevelObject.Objective_triggered += objectiveTriggerCallBack;
        LevelObject.Objective_Complete += ObjectiveCompletedCallBack;
        // OnDisable removes these handlers, so the static events stop calling this manager once it
        // is disabled or destroyed.
        Level.levelCompletedEvent += levelComplete;
    }

    void ActivateCurrentLevel()
    {


        int level = PlayerPrefs.GetInt("level");
        Debug.Log("activating level number:" + level);
        // A missing key reads as 0 and gives index -1, so "level" must be saved before this scene
        // loads.
        currentLevel = levels[level - 1];
        currentLevel.SetActive(true);
    }

    void setArrow()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void objectiveTriggerCallBack(GameObject obj)
    {
        Debug.Log("LevelManager --> objectiveTriggerCallBack() - objective Name " + obj.name);
    }

    void ObjectiveCompletedCallBack(GameObject obj)
    {
        Debug.Log("LevelManager --> ObjectiveCompletedCallBack() - objective Name " + obj.name);
    }

    public void levelComplete(GameObject obj)
    {

        PlayerPrefs.SetString("levelState", "completed");
        Debug.Log("LevelManager--> levelComplete");
        StartCoroutine(DelayForAnimations());
        // SendMessage calls levelComplete on driveScript's object at once, before the delayed
        // scene load.
        driveScript.SendMessage("levelComplete", obj);
    }
    IEnumerator DelayForAnimations()
    {
        yield return new WaitForSeconds(1f);        
        Application.LoadLevel("GameOver");
    }
    public void levelFailed(GameObject obj)
    {
        Application.LoadLevel("GameOver");
        PlayerPrefs.SetString("levelState", "falied");
        PlayerPrefs.Save();
    }

    void OnDisable()
    {
        LevelObject.Objective_triggered -= objectiveTriggerCallBack;
        LevelObject.Objective_Complete -= ObjectiveCompletedCallBack;
        Level.levelCompletedEvent -= levelComplete;
    }

    public GameObject getCurrentLevel()
    {
        return currentLevel;
    }
}
