using UnityEngine;

public class ShowObjectiveStrip : MonoBehaviour {




	public GameObject ObjectiveStrip_Dialogue;

	// Use this for initialization
	void Start () {
	}
	
	void ShowObjectiveStripText()
	{
	
	// Only level 1 sets a text, taken from the first child's TextMesh. Other levels leave the
	// strip unchanged.
	switch(PlayerPrefs.GetInt("level").ToString())
	{
			case "1":
				
				
				ObjectiveStrip_Dialogue.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Go";


				break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
