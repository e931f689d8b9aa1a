/*
 * Keeps one persistent analytics component across scene loads and turns event and screen enum
 * values into tracker calls. The instance getter returns the existing component, finds one in the
 * scene, or builds a bare object. Awake adopts the first instance, keeps it across loads and
 * destroys later duplicates. Instantiate clones the tracker prefab and stores the tracker that
 * SendEvent and SendlogForView need; both return early while it is unset. After each scene load,
 * the scene's index picks the Scene_Views entry to log as a screen.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    private static GoogleAnalytics _instance;
    public Object GAv3_Prefab;
    /// <summary>
    /// Assigned only in Instantiate; while it is null, both send methods do nothing.
    /// </summary>
    private GoogleAnalyticsV4 m_googleAnalytics;
    /// <summary>
    /// Indexed by scene build index in OnLevelWasLoaded, so it needs an entry for every scene index
    /// that loads while this object lives.
    /// </summary>
    public GameAnalytics_Views[] Scene_Views;

    public static GoogleAnalytics instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(
                    typeof(GoogleAnalytics)) as GoogleAnalytics;
                if (_instance == null)
                {
                    GameObject go = new GameObject("_googleAnalytics");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<GoogleAnalytics>();
                    _instance.Instantiate();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        Debug.Log("Awake Called");
        // The first instance to wake becomes the singleton and survives scene loads.
        if (_instance == null)
        {
            _instance = this;
            _instance.Instantiate();
            DontDestroyOnLoad(gameObject);
            Debug.Log("New Instance Created in Awake");
        }
        else if (_instance != this)
        {
  
            Debug.Log("Another Instance Exists So Destroying Current");
            // A duplicate removes its whole GameObject, not just this component.
            Destroy(gameObject);
        }
    }

    void OnEnable()
    {

    }
    void Instantiate()
    {
        // Each call makes a new tracker from the prefab and starts a session, so it should run
        // once per surviving instance. The object the getter builds has no prefab and gets none.
        if (GAv3_Prefab == null)
            return;
        GameObject ga = Instantiate(GAv3_Prefab) as GameObject;
        m_googleAnalytics = ga.GetComponent<GoogleAnalyticsV4>();
        m_googleAnalytics.StartSession();
        Debug.Log("Views Count:" + Scene_Views.Length);
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// level is the loaded scene's build index, so loading scene 2 logs Scene_Views[2].
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        SendlogForView(Scene_Views[level]);
    }

   public void SendEvent(GameAnalytics_Events events)
    {
        if (!m_googleAnalytics)
                return;

        // Every event uses the same category and action strings and the value 1; only the label
        // changes, and enum values without a case send nothing.
        switch (events)
        {
            case GameAnalytics_Events.InAppPurchased:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "InAppPurchased", 1);
                Debug.Log("Logging Event: InAppPurchased");
                break;


           case GameAnalytics_Events.LevelEnded:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelEnded", 1);
                Debug.Log("Logging Event: LevelEnded");
                break;

            case GameAnalytics_Events.LevelStarted:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelStarted", 1);
                Debug.Log("Logging Event: LevelStarted");
                break;

          case GameAnalytics_Events.VehicleSelected:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "VehicleSelected", 1);
                Debug.Log("Logging Event: VehicleSelected");
                break;
        }
    }

    public void SendlogForView(GameAnalytics_Views views)
    {


        if (!m_googleAnalytics)
            return;
        // Each view is logged under a screen name spelled like its enum member; values without a
        // case log nothing.
        switch (views)
        {
            case GameAnalytics_Views.Main_Menu:
                m_googleAnalytics.LogScreen("Main_Menu");
                Debug.Log("Logging Screen: Main_Menu");
                break;


            case GameAnalytics_Views.Level_Selection:
                m_googleAnalytics.LogScreen("Level_Selection");
                Debug.Log("Logging Screen: Level_Selection");
                break;

            case GameAnalytics_Views.Mode_Selection:
                m_googleAnalytics.LogScreen("Mode_Selection");
                Debug.Log("Logging Screen: Mode_Selection");
                break;


            case GameAnalytics_Views.Vehicle_Selection:
                m_googleAnalytics.LogScreen("Vehicle_Selection");
                Debug.Log("Logging Screen: Vehicle_Selection");
                break;


            case GameAnalytics_Views.Game_Play:
                m_googleAnalytics.LogScreen("Game_Play");
                Debug.Log("Logging Screen: Game_Play");
                break;

            case GameAnalytics_Views.Game_Over:
                m_googleAnalytics.LogScreen("Game_Over");
                Debug.Log("Logging Screen: Game_Over");
                break;
        }
    }
}
