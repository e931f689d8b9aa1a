/*
 * Tracks a box as it reaches a loading or unloading surface. On trigger contact it reparents
 * itself under what it touched, and on a loading or unloading contact it also raises a static flag
 * and hides itself. Which branch runs depends on which of LA, LB, UA or UB exists in the scene.
 */
using UnityEngine;

public class BoxLoading : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance and other scripts can read it. Start resets
	/// both flags because static values carry over between scene loads.
	/// </summary>
	public static bool boxLoaded=false;
	public static bool boxUnloaded=false;
    public GameObject animals;
    public GameObject boxes;

	// Use this for initialization
	void Start () 
	{
		boxLoaded = false;
		boxUnloaded = false;
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.name);
        if (GameObject.Find("LA") || GameObject.Find("LB"))
        {
            if (other.name.Contains("bogi"))
            {
                boxLoaded = true;
                this.transform.parent = other.transform;
                this.gameObject.SetActive(false);
                if (GameObject.Find("LA"))
                {
                    animals.SetActive(true);
                }
                else if (GameObject.Find("LB"))
                {
                    boxes.SetActive(true);
                }
            }
            else if (other.name.Contains("Mesh"))
            {
                this.transform.parent = other.transform;
            }
        }
		if (GameObject.Find ("UA") || (GameObject.Find ("UB"))) 
		{
			if(other.name.Contains("Terrain"))
			{
				boxUnloaded=true;
				this.transform.parent=other.transform;
				this.gameObject.SetActive(false);
			}
               else if (other.name.Contains("Mesh"))
             {
                this.transform.parent = other.transform;
             }
		}
	}

}
