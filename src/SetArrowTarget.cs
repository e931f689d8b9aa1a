using UnityEngine;

/// <summary>
/// Holds references only; no behaviour runs in Start or Update.
/// </summary>
public class SetArrowTarget : MonoBehaviour {

	public Arrow arrowScipt;
	public LevelManager levelManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
