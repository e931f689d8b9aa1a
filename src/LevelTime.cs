/*
 * Counts down a per-level time limit and shows it in the Text component on this object. When the
 * time runs out, it stores a level state in PlayerPrefs and loads the GameOver scene. setLevelTime
 * reads the saved level once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTime : MonoBehaviour {

	//Timer related data
	float levelTime;
	float minutes;
	float seconds;
	float hours;
	private Text timeText;

	void Start () {
		timeText= gameObject.GetComponent<Text>();
		setLevelTime ();
	}

	void Update ()
	{
		levelTime -= Time.deltaTime;
		if (levelTime <= 0) {
			PlayerPrefs.SetString ("levelState", "falied");
			PlayerPrefs.Save ();	
			Application.LoadLevel("GameOver");
		}
		calculateTimeValeus ();
		string timeString = string.Empty;
		if (hours > 1) {
			timeString = timeString + (int)hours + ":";
		}
		if (minutes >= 1) {
			timeString = timeString + (int)minutes + ":";
		}
		timeString+=(int)seconds;
		timeText.text=timeString;
	}

	void calculateTimeValeus ()
	{
		// minutes is the whole remaining time in minutes, not a remainder. For example, 500 s
		// gives minutes 8.33 and seconds 20, which is shown as 8:20.
		minutes = levelTime / 60;
		hours = minutes / 60;
		seconds = levelTime % 60;
	}

	void setLevelTime ()
	{
		int level = PlayerPrefs.GetInt ("level");
		switch (level) {
		case 0:
			levelTime = 1000;
			break;
		case 1:
			levelTime=500;
			
			break;
		case 2:
			levelTime=500;

			
			break;
		case 3:
			levelTime =500 ;
			
			break;
		case 4:
			levelTime = 500;
			
			break;
		case 5:
			levelTime = 500;
			break;
		case 6:
			levelTime = 500;			
			break;
		case 7:
			levelTime = 500;

			
			break;
		case 8:
			levelTime =500;
			
			break;
		case 9:
			levelTime = 500;
			
			break;
		case 10:
			levelTime = 500;
			
			break;
		}
		PlayerPrefs.SetInt ("Time",(int) levelTime);

	}
	
}
