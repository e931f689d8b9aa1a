/*
 * This is a trigger zone that snaps crane-carried cargo into place. Cargo enters through a
 * "cargos"-tagged collider, and that collider's parent is the cargo root. Start reads the saved
 * "level" to decide whether a pickup zone becomes untagged or acts as a drop-another zone.
 * OnTriggerEnter then picks one of four branches from the flags and tag: a plain placement, a
 * drop-another placement that opens the next zone, a last delivery that ends the level, and an
 * unload step that activates the next unload object.
 */
using UnityEngine;
using System.Collections;

public class CargoCollision : MonoBehaviour {

	public GameObject PlacementObject;
	/// <summary>
	/// Placed makes the HideJoint message go to the crane only once, on the first placement into
	/// this zone.
	/// </summary>
	bool Placed = true;
	public GameObject PlacementObject_Box;


	public bool IsPick;
	public bool isLast;

	public bool IsDropAnother;
	public bool IsNextUnload;
	public bool IsLAstCargoDelievery;
	public GameObject NextCargoCollision;
	public GameObject NextUnloadObject;
	void Start () {
		Placed = true;
		Debug.Log (PlayerPrefs.GetInt ("level") + "PlayerPrefs");
		// && binds tighter than ||, so this reads as IsPick and level is 1, 4, 7 or 10. On level 4
		// a pick zone loses its tag, so the "pick" branches cannot match it.
		if (IsPick && PlayerPrefs.GetInt ("level") == 1 || IsPick && PlayerPrefs.GetInt ("level") == 4 || IsPick && PlayerPrefs.GetInt ("level") == 7 ||IsPick &&  PlayerPrefs.GetInt ("level") == 10) {
			this.gameObject.tag = "Untagged";
						
		}
		// This is IsPick with a level outside 1, 4, 7 and 10. For example, level 2 makes
		// IsDropAnother true. On level 4 it keeps the inspector value.
		if (IsPick && PlayerPrefs.GetInt ("level") != 1 && IsPick && PlayerPrefs.GetInt ("level") != 4 && IsPick && PlayerPrefs.GetInt ("level") != 7 && IsPick && PlayerPrefs.GetInt ("level") != 10) {
						IsDropAnother = true;		
			Debug.Log("indsssssssss");
				} 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider cols){
		// A plain placement needs a zone that is not tagged "pick" and has neither IsDropAnother
		// nor isLast set.
		if (cols.gameObject.tag.Equals("cargos") && !IsDropAnother && !isLast && this.gameObject.tag != "pick") {

			if(Placed)
			{
			// The collider needs a CraneObjective among its parents whose JointHolder carries a
			// CraneCollisionPoint.
			cols.gameObject.GetComponentInParent<CraneObjective>().JointHolder.GetComponent<CraneCollisionPoint> ().SendMessage("HideJoint");
				Placed = false;
			}
			
			// Freezing the cargo keeps physics from moving it after it is snapped.
			cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			// Box cargo uses the box placement, and all other cargo uses PlacementObject.
			if(cols.gameObject.name.Equals("Boxes_ToPick"))
			{
				// Reparenting comes first, so the copied local angles are applied in the same
				// parent frame as the placement's.
				cols.gameObject.transform.parent.parent = PlacementObject_Box.transform.parent;
				cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
				cols.gameObject.transform.parent.position = PlacementObject_Box.transform.position;
			}
			else
			{
			cols.gameObject.transform.parent.parent = PlacementObject.transform.parent;
			cols.gameObject.transform.parent.localEulerAngles = PlacementObject.transform.localEulerAngles;
			cols.gameObject.transform.parent.position = PlacementObject.transform.position;
			}


			// Hiding the zone's renderer and collider removes the marker and stops further trigger
			// contacts.
			this.gameObject.GetComponent<Renderer>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			
			// Two seconds later, Delay disables this component.
			StartCoroutine(Delay());
			
		}
		// The drop-another branch needs the zone tagged "pick" with IsDropAnother set, which is
		// the opposite tag test from the plain branch.
		if (cols.gameObject.tag.Equals("cargos") && IsDropAnother && !isLast && this.gameObject.tag == "pick") {

			if(Placed)
			{
			cols.gameObject.GetComponentInParent<CraneObjective>().JointHolder.GetComponent<CraneCollisionPoint> ().SendMessage("HideJoint");
				Placed = false;
			}
			
			

			cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			if(cols.gameObject.name.Equals("Boxes_ToPick"))
			{
				cols.gameObject.transform.parent.parent = PlacementObject_Box.transform.parent;
				cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
				cols.gameObject.transform.parent.position = PlacementObject_Box.transform.position;
			}
			else
			{
			cols.gameObject.transform.parent.parent = PlacementObject.transform.parent;
			cols.gameObject.transform.parent.localEulerAngles = PlacementObject.transform.localEulerAngles;
			cols.gameObject.transform.parent.position = PlacementObject.transform.position;
			}
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.GetComponent<Renderer>().enabled = false;
			// The next zone is optional; when it is null, nothing further opens.
			if(NextCargoCollision != null)
			{
			NextCargoCollision.SetActive(true);
			}
			
		}
		// The last delivery is skipped when IsNextUnload is set, so an unload zone takes only the
		// branch below.
		if((isLast) && (cols.gameObject.tag.Equals("cargos")) && !(IsNextUnload) && IsLAstCargoDelievery){
			
			cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			
			
			
			
			// A container lands on this zone's own transform, and any other cargo lands on the box
			// placement. In this branch the cargo is not reparented.
			if(cols.gameObject.name.Equals("Containor_to_Pick")){



			cols.gameObject.transform.parent.transform.position =  this.gameObject.transform.position;
				
						cols.gameObject.transform.parent.localEulerAngles = this.gameObject.transform.localEulerAngles;
			}else{
			cols.gameObject.transform.parent.transform.position = PlacementObject_Box.transform.position;
			cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
			}
			
			
			Debug.Log("Completed" + cols.transform.parent.name + "---ObjectsName----" + cols.gameObject.name );
			
			

			

			this.gameObject.GetComponent<BoxCollider>().enabled = false;

			this.gameObject.GetComponent<Renderer>().enabled = false;
			// Untagging the cargo and its root keeps it from matching any later "cargos" trigger.
			cols.gameObject.tag = "Untagged";
			cols.gameObject.transform.parent.tag = "Untagged";
			
			// LastDelay ends the level two seconds after the final drop.
			StartCoroutine(LastDelay());
		}
		// This runs whenever IsNextUnload is set, whatever isLast is.
		if((cols.gameObject.tag.Equals("cargos")) && (IsNextUnload)){
			
			cols.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true;
			
			
			
			
			if(cols.gameObject.name.Equals("Containor_to_Pick")){
				
				
				
				cols.gameObject.transform.parent.transform.position =  this.gameObject.transform.position;
				
				cols.gameObject.transform.parent.localEulerAngles = this.gameObject.transform.localEulerAngles;
			}else{
				cols.gameObject.transform.parent.transform.position = PlacementObject_Box.transform.position;
				cols.gameObject.transform.parent.localEulerAngles = PlacementObject_Box.transform.localEulerAngles;
			}
			
			
			Debug.Log("Completed----------------" + cols.transform.parent.name + "---ObjectsName----" + cols.gameObject.name);
			this.gameObject.GetComponent<BoxCollider>().enabled = false;

			
			this.gameObject.GetComponent<Renderer>().enabled = false;
			cols.gameObject.tag = "Untagged";
			cols.gameObject.transform.parent.tag = "Untagged";
			// NextUnloadObject must be assigned for this branch.
			NextUnloadObject.SetActive(true);
		}
	}
	
	
	
	
	IEnumerator LastDelay(){
		
		yield return new WaitForSeconds(2.0f);
		
		// The state is saved before the scene loads so the GameOver scene can read it.
		PlayerPrefs.SetString("levelState", "completed");
		PlayerPrefs.Save();
		Debug.Log(this.gameObject.name + "name---------------");
		Application.LoadLevel("GameOver");
	}
	

	
	/// <summary>
	/// On exit it only logs, and the placement is left unchanged.
	/// </summary>
	void OnTriggerExit(Collider cols){
		if(cols.gameObject.tag.Equals("cargos")){
			Debug.Log("Exittttt");
			
		}
	}
	
	
	IEnumerator Delay(){
		
		
		yield return new WaitForSeconds(2.0f);
		Debug.Log("DelayCalled");
		// This disables only this component, two seconds after a plain placement.
		this.gameObject.GetComponent<CargoCollision> ().enabled = false;
	}
}
