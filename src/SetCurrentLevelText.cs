using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it changes nothing.
/// </summary>
public class SetCurrentLevelText : MonoBehaviour {


    // Use this for initialization
	void Start () {
	
	}


}
