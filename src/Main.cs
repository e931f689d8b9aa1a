using UnityEngine;
public class Main : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Loadd()
	{
		// "GamePlay" must match a scene in the build.
		Application.LoadLevel("GamePlay");
	}
}
