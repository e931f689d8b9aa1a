/*
 * Raises two static events that carry this object: Objective_triggered whenever any collider
 * enters its trigger, and Objective_Complete when ObjectiveCompleted is called. Each is raised
 * only when it has subscribers, because invoking a null event throws.
 */
using UnityEngine;
using System;

public class LevelObject : MonoBehaviour {

	public static event Action<GameObject> Objective_triggered;
	public static event Action<GameObject> Objective_Complete;

	public bool isLastObjective;
	public bool destroyOnAchievement = true;
	public string ObjectiveText = "test objective text";
	
	// Use this for initialization
	void Start () {
		Debug.Log("LevelObject Start() called");
	}
	
	

	public void OnTriggerEnter(Collider collidedObject) {

		Debug.Log("LevelObject -->OnTriggerEnter() called Collided Object" + collidedObject.name);

        if (Objective_triggered != null)
        {
			Objective_triggered(this.gameObject);
        }
	}



	public  void ObjectiveCompleted() {
		
		Debug.Log("LevelObject --> ObjectiveCompleted()");
		
		if(Objective_Complete != null) {
			Objective_Complete(this.gameObject);
		}
		
	}
	
	
	
	
}
