using UnityEngine;
	
/// <summary>
/// Toggles the joint object's active state on request.
/// </summary>
public class AttachHingeJoint : MonoBehaviour {

	public GameObject joint ; 
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void attach(){
		joint.SetActive(true);
	}

	public void remove(){
		joint.SetActive(false);
	}
}
