/*
 * Collects its child objects as objectives at start and listens for objective completion while
 * enabled. levelCompleted raises the static levelCompletedEvent with this object, which
 * LevelManager subscribes to; subclasses may override both handlers.
 */
using UnityEngine;
using System;

public class Level : MonoBehaviour {

	public GameObject[] objectives;

	
	
	public static event Action<GameObject> levelCompletedEvent;
	
	
	// Use this for initialization
	protected void Start () {
		
		initilize();
	}

    private void OnEnable()
    {
        LevelObject.Objective_Complete += objectiveCallBack;
    }

	void initilize() {
		// Rebuilt from the children on Start, replacing any array set in the Inspector.
		objectives = new GameObject [this.transform.childCount];
		
		for(int i=0; i<this.transform.childCount; i++) {
			objectives[i] = this.transform.GetChild(i).gameObject;
		}
		
	}
	
	void Update () {
		
	}
	
	protected virtual void objectiveCallBack(GameObject obj) {
		
		LevelObject levelObject = obj.GetComponent<LevelObject>();
		
		if(levelObject.destroyOnAchievement) {
			
		}
	}
	
	protected virtual void levelCompleted() {

        if (levelCompletedEvent != null)
        {
            levelCompletedEvent(this.gameObject);
        }
    }
    void OnDisable()
    {
        LevelObject.Objective_Complete -= objectiveCallBack;
    }
}
