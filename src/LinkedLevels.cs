/*
 * Walks a level's objectives in order. Each completed objective advances an index, the last one
 * completes the level, and getCurrentObjective returns the objective at that index.
 */
using UnityEngine;


public class LinkedLevels : Level 
{        
    private GameObject currentNode;
    private int currentNodeIndex;

    void Start ()
    {
        base.Start ();
	}
	
	void Update ()
    {
	}
    
    protected override void objectiveCallBack (GameObject obj)
    {
        LevelObject levelObject = obj.GetComponent<LevelObject>();
        if(levelObject.isLastObjective)
        {
            Debug.Log("LinkedLevels --> Last objective");
            currentNodeIndex = -1;
			base.levelCompleted();
        }
        else 
        {
			currentNodeIndex++;
		}
        base.objectiveCallBack(obj);       
    }	
    
    public GameObject getCurrentObjective()
    {
		Debug.Log("Current Index Value"+currentNodeIndex);
        // After the last objective the index is -1, so this returns null, as it also does for an
        // empty slot. The index starts at 0.
        if(currentNodeIndex >= 0 && objectives[currentNodeIndex] != null)
        {
            return objectives[currentNodeIndex];
        }

        return null;
    }

	    
}
