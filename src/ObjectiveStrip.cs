/*
 * Shows the current objective on a strip: Start fills the text from the saved level number, and
 * each objective completion replaces it and plays the strip animation. When a pick-point step is
 * followed by a crane step, it queues the crane help, which stipHidden then shows.
 */
using UnityEngine;

public class ObjectiveStrip : MonoBehaviour {
	public TextMesh textMesh;
	public GameObject iceHelp;
	public GameObject craneHelp;

	private bool helpShown;
	private GameObject helpObject;

	// Use this for initialization
	void Start () {
		var levelID=PlayerPrefs.GetInt("level");

		// Levels 1 to 14 have fixed text; any other number, including 0 for an unsaved level,
		// leaves the text as set in the scene.
		switch (levelID)
				{
						case 1:
								{
										textMesh.text = "Objective: Tow Car at Destination";
								}
						break;
						case 2:
								{
										textMesh.text = "Objective: Tow Bus at Destination";
								}
								break;
						case 3:
								{
										textMesh.text ="Objective: Refuel the vehicle";
								}
								break;

					case 4:
						{
										textMesh.text = "Objective: Tow Aeroplane at Destination";
								}
								break;
				case 5:
								{
										textMesh.text = "Objective: Tow Bus at Destination";
								}
								break;
				case 6:
								{
										textMesh.text = "Objective: Tow Aeroplane at Destination";
								}
								break;
				case 7:
								{
										textMesh.text = "Objective: Tow Bus at Destination";
								}
								break;
				case 8:
								{
										textMesh.text = "Objective:  Tow Car at Destination";
								}
								break;
				case 9:
								{
										textMesh.text = "Objective: Tow Jeep at Destination";
								}
								break;
			    case 10:
								{
										textMesh.text = "Objective: Tow Bus at Destination";
								}
								break;
				case 11:
								{
										textMesh.text = "Go to Highlighted point";
								}
								break;
				case 12:
								{
										textMesh.text = "Go to Highlighted point";
								}
								break;
				case 13:
								{
										textMesh.text = "Go to Highlighted point";
								}
								break;
				case 14:
								{
										textMesh.text = "Go to Highlighted point";
								}
								break;


				default:
								{
								}
								break;
				}
		}
	
	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable limits the static event's handler to
		// while this strip is enabled, and re-enabling does not stack a second handler.
		LevelObject.Objective_Complete += showObjecitvieComplete;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void showObjecitvieComplete(GameObject objective)
	{
		var levelObjective=objective.GetComponent<LevelObject> ();
		// The animation is skipped for the last objective, though its text still replaces the
		// strip.
		if (!levelObjective.isLastObjective)
		{
			this.GetComponent<Animation>().Play();
		}
		textMesh.text=levelObjective.ObjectiveText;
		Debug.Log ("showing objecitve completed strip:::" + levelObjective.ObjectiveText + " objective name:" + levelObjective.GetType().Name);

		// GetType().Name matches the exact runtime class, so a subclass with another name takes
		// none of these branches.
		if(levelObjective.GetType().Name=="PickPointObjective")
		{
			Debug.Log ("showing objecitve help PickPointObjective");
			var currentObjective=objective.GetComponent<PickPointObjective> ();
			if(currentObjective.next!=null)
			{
				var nextObjective=currentObjective.next.GetComponent<LevelObject> ();
				// Only a next step whose LevelObject is exactly CraneObjective_1 queues craneHelp;
				// the flag waits until stipHidden runs.
				if(nextObjective.GetType().Name=="CraneObjective_1")
				{
					Debug.Log ("showing objecitve help for next obective RemoveIceObjective");
					helpObject=craneHelp;
					helpShown=true;
				}
			}
		}

		if(levelObjective.GetType().Name=="RemoveIceObjective")
		{
			Debug.Log ("showing objecitve help RemoveIceObjective");
		}

		if(levelObjective.GetType().Name=="CraneObjective")
		{
			Debug.Log ("showing objecitve help CraneObjective");
		}
	}

	void OnDisable()
	{
		LevelObject.Objective_Complete -= showObjecitvieComplete;
		this.GetComponent<Animation>().Stop();
	}

	/// <summary>
	/// Shows the queued help object in place of the ice help once, then clears the flag.
	/// </summary>
	public void stipHidden()
	{
		Debug.Log ("Objective strip hidden now show help if needed");
		if(helpShown)
			{
			helpObject.SetActive(true);
				iceHelp.SetActive(false);
				helpShown=false;
			}
	}

}
