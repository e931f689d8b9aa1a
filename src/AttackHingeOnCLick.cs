using UnityEngine;

/// <summary>
/// Subscribes the same handler to both touch-begin and touch-down events, so one press may call it
/// twice.
/// </summary>
public class AttackHingeOnCLick : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<DialogButton>().TouchBegin_Click_Event += new System.Action<GameObject> (onClick);
		gameObject.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject> (onClick);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void onClick(GameObject sender){ 
	
	
	}

	private void onClickUp(GameObject sender){ 
		
	}
}
