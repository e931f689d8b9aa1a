/*
 * A GameManager is created lazily as a singleton. instance returns an existing one from the scene,
 * or makes a "_gamemanager" object that persists across scene loads. Level, vehicle, currency,
 * test mode and game over state live only in memory. Start loads the unlocked level count and
 * rated flag from PlayerPrefs and bumps the saved game count.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	private static GameManager _instance ;
	public static bool isActive {
		get {
			// isActive only checks the cached field and never creates an instance.
			return _instance != null;
		}
	}
		
	public static GameManager instance {
		get {
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( GameManager ) ) as GameManager;
				if( _instance == null )
				{
					GameObject go = new GameObject( "_gamemanager" );
					// Only an instance created here is marked to persist across scene loads.
					DontDestroyOnLoad( go );
					_instance = go.AddComponent<GameManager>();
				}

			}
			return _instance;
		}
	}

	private int _levelNumber = 1;
	private int _vehicleNumber = 1;
	private int _currency;
	private int _unlockedvehicleNumber = 1;

	private int _unlockedLevels = 1;
	private int _GameCounter;

	private bool _rated;

	private bool _testMode;
	private GameOverState _gameOverState;


	public void Start () {

		Debug.Log ("GameManager StartCalled From Scene: " + Application.loadedLevelName);
		Debug.Log ("Initilizing GameManager");

		LoadPersistantProperites();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void LoadPersistantProperites(){

		Debug.Log ("Loading Persistant Properites of GameManger");

		// When the key is missing, the starting value comes from
		// GameConfigurations.UnlockedLevelsAtStart.
		_unlockedLevels =  PlayerPrefs.GetInt ("unlockedLevelsKey", GameConfigurations.UnlockedLevelsAtStart);

		// Only the exact string "true" sets the flag, and a missing key leaves it false.
		if (PlayerPrefs.GetString("Rateuskey") == "true")
		{
		_rated = true;
		
		}

		_GameCounter = PlayerPrefs.GetInt("gamecountkey", 0);
		// The count grows on every Start. For example, a saved 4 becomes 5, and 5 is written back.
		_GameCounter++;
		
		// The property returns the field already incremented above.
		PlayerPrefs.SetInt("gamecountkey", GameCounter);
		
		PlayerPrefs.Save();
	}
	
	public void Rateus() {
		_rated = true;
		
		PlayerPrefs.SetString("Rateuskey", "true");
		PlayerPrefs.Save();
	}

	public void LevelCompleted(){
		// The level number rises only in memory and is not written to PlayerPrefs.
		_levelNumber++;
	}
	
	public int LevelNumber {
		
		get {
			return _levelNumber;
			
		}
			set {
			_levelNumber = value;
			
		}
	}
	
	public int VeichleNumber {
		
		get {
			return _vehicleNumber;
			
		}
		set {
			_vehicleNumber = value;
			
		}
	}
	
	public int Currency {
		get {
			return _currency;
		}
		
		set {
			_currency = value;
		}
	}
	
	public int GameCounter {
		get {
			return _GameCounter;
		}
	}
	
	public bool TestMode {
		get {
			return _testMode;
		}
		
		set {
			_testMode = value;
		}
	}

	public GameOverState gameOverState {
		get {
			return _gameOverState;
		}
		
		set {
			_gameOverState = value;
		}
	}
	
}
