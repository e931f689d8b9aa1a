using UnityEngine;

public class LoadingActivity : MonoBehaviour {

	public bool IsLoadingActivity;
	public GameObject CraneControls;
	public GameObject NormalControls;
	public GameObject Crane;
	public GameObject MainCam;
	
	// Use this for initialization
	void Start () {
		// Loading activities switch to crane controls and the crane's first child, and turn off
		// MainCam. Crane needs at least one child.
		if(IsLoadingActivity)
		{
			CraneControls.SetActive(true);
			NormalControls.SetActive(false);
			MainCam.SetActive(false);
			Crane.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
