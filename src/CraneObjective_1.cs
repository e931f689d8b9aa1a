/*
 * Sets up a crane level at start. It hides the snow truck and the old controls, shows the crane
 * controls, then activates exactly one of digger or lifter according to isdiggerCrane. The chosen
 * vehicle is handed to the RotationControlScript and selected there.
 */
using UnityEngine;

public class CraneObjective_1 : LevelObject {
    public GameObject snowTruck;
    public RotationControlScript rcs;
    public GameObject digger;
    public GameObject lifter;
    public GameObject oldControls;
    public GameObject craneControls;
    public bool isdiggerCrane = true;
	// Use this for initialization
    void Start()
    {
        snowTruck.SetActive(false);
        oldControls.SetActive(false);
        craneControls.SetActive(true);
        // Both vehicles are disabled first, so only the one picked below ends up active.
        digger.SetActive(false);
        lifter.SetActive(false);
        if (isdiggerCrane){
            digger.SetActive(true);
            Debug.Log("registring Crane instance id:" + digger.GetInstanceID());
            rcs.digger = digger;
            rcs.SelectDigger(true);
        }else
        {
            lifter.SetActive(true);
            Debug.Log("registring Crane instance id:" + lifter.GetInstanceID());

            rcs.lifter = lifter;
            rcs.SelectDigger(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only forwards to LevelObject's ObjectiveCompleted.
    /// </summary>
    public void ObjectiveCompleted()
    {
        base.ObjectiveCompleted();
    }
}
