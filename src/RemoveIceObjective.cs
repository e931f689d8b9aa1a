/*
 * Counts down a required number of tagged blocks that enter this trigger and destroys each one. At
 * zero it opens the next objective, hides the marker's visuals and reports completion to
 * LevelObject.
 */
using UnityEngine;

public class RemoveIceObjective : LevelObject {

	public int NumberOFBlockToRemove;
	public string blockTagToRemove = "block";
	public GameObject next;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collidedObject)
	{
			Debug.Log ("RemoveIceObjective OnTriggerEnter() Called");
			// Tags that don't match, or hits once the count is already zero, leave the count
			// unchanged.
			if (NumberOFBlockToRemove > 0 && collidedObject.tag == blockTagToRemove) {
					NumberOFBlockToRemove--;
					Destroy (collidedObject.gameObject);
			}
		if (NumberOFBlockToRemove == 0) {
			Debug.Log ("RemoveIceObjective --> calling base.ObjectiveCompleted()");
					if(next != null)
					{
						next.SetActive(true);
					}
				this.gameObject.GetComponent<BoxCollider>().enabled=false;
				// Expects this object to have at least one child, and hides every child of that
				// first child.
				GameObject child = this.gameObject.transform.GetChild(0).gameObject;
				for (int i = 0; i < child.transform.childCount; i++) {
					Debug.Log("child name:"+child.name);
					child.transform.GetChild(i).gameObject.SetActive(false);
				}
				base.ObjectiveCompleted();
		}

	}
}
