using UnityEngine;

public class CameraTex : MonoBehaviour {

	// Use this for initialization
	void Start () {
	Cursor.visible = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Draws the footer labels with immediate-mode GUI, repeated on every GUI event.
	/// </summary>
	void OnGUI() 
	{
		// Both labels sit in a 20-pixel strip along the bottom edge of the screen.
		GUI.Label(new Rect(8, Screen.height-20, Screen.width-4, 20), "NFG Winter Pack - Developed by Jordan Vale");
		GUI.Label(new Rect(Screen.width-200, Screen.height-20, 200, 20), "Northfield Games ©");
	}
}
