using UnityEngine;

/// <summary>
/// Plays steering clips from keyboard axes or from a steer angle.
/// </summary>
public class BikeAnimationController : MonoBehaviour {

	public Animation animationComponent;
	public Animator animatorComponent;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		float h = Input.GetAxis("Horizontal");
		float v = Input.GetAxis("Vertical");
		// Positive horizontal input plays the left clip and negative plays the right, opposite to
		// the method names.
		if (h > 0) {
			steerLeft(h);
		}
		if (h < 0) {
			steerRight(h);
		}
	}

	public void animateIdel()
	{
		animationComponent.CrossFade("Idel");
	}

	public void animateReverse(){
		animationComponent.CrossFade("reverseAnimationClip");
	}

	public void animateSteer(float steerAngle, float maximumSteer){
		// Left steer fires for any negative angle and right steer for any positive one.
		if( steerAngle < 0 && steerAngle < maximumSteer) {
			steerLeft(-(steerAngle/maximumSteer));
		}
		if( steerAngle > 0 && steerAngle > -maximumSteer) {
			steerRight(steerAngle/maximumSteer);
		}
	}
	
	void steerLeft(float speed){
		animationComponent.CrossFade("DriveLeft");
	}
	
	void steerRight(float speed){
		animationComponent.CrossFade("DriveRight");
	}
	
	
}
