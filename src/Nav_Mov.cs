using UnityEngine;

public class Nav_Mov : MonoBehaviour {
	private NavMeshAgent agent;
	public Transform Desti;

	// Use this for initialization
	void Start () {

		agent = GetComponent <NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The destination is reset every frame so the agent follows a moving Desti.
		agent.destination = Desti.position;

	}

}
