/*
 * Casts a ray straight down each frame and turns the camera target by rotateAngle about Y while
 * the hit object matches a listed name or tag. It turns back when a check fails.
 */
using UnityEngine;

public class RotateCameraTarget : MonoBehaviour {

	public string[] tags;
	public string[] names;
	public Transform cameraTarget;
	public float rotateAngle;
	Transform normalTransform;
	RaycastHit hit;
	/// <summary>
	/// Tracks whether the offset is applied, so the turn is added or undone only once, not every
	/// frame.
	/// </summary>
	bool rotated;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		Ray shootRay = new Ray(transform.position, -transform.up);

		if(Physics.Raycast (shootRay, out hit))
		{
					Debug.DrawRay(shootRay.origin, shootRay.direction);
					CheckAndRotateTarger();
		}
	}

	void CheckAndRotateTarger()
	{
		// When both lists are set, the tag check runs last, so its result sets the final state for
		// that frame.
		checkForNames ();
		checkForTags ();
	}
	void checkForTags()
	{
		// An empty list skips the check entirely, so it neither rotates nor restores.
		if (tags.Length > 0) 
		{
			bool matched = false;
			for(int i =0; i<tags.Length ; i++)
			{
				if(tags[i] == hit.transform.tag)
				{
					matched = true;
					break;
				}
			}
			if(matched)
			{
				rotateCameraTarget();
			}
			else
			{
				normalCameraTarget();
			}
		}
	}
	void checkForNames()
	{
		if (names.Length > 0) 
		{
			bool matched = false;
			for(int i =0; i<names.Length ; i++)
			{
				if(names[i] == hit.transform.name)
				{
					matched = true;
					break;
				}
			}
			if(matched)
			{
				rotateCameraTarget();
			}
			else
			{
				normalCameraTarget();
			}
		}
	}
	void rotateCameraTarget()
	{
		if (!rotated) 
		{
			Debug.Log("rotateCameraTarget");
			rotated = true;
			// With rotateAngle 90, the first match turns the target +90; later matches do nothing
			// until a miss turns it -90 back.
			cameraTarget.Rotate(0,rotateAngle,0);
		}
	}

	void normalCameraTarget()
	{
		if (rotated) 
		{
			Debug.Log("normalCameraTarget");
			rotated = false;
			cameraTarget.Rotate(0,-rotateAngle,0);
		}
	}
	
	
}
