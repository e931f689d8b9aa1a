/*
 * Turns the two knob positions into flags on the three crane scripts each frame: inOUtJS's local Y
 * drives extension, baseJS's local Y drives arm rotation and its local X drives base rotation. A
 * knob must sit more than 0.3 from centre on that axis to act, so 0.5 sets the positive direction,
 * -0.5 the negative one, and anything between stops that motion.
 */
using UnityEngine;

public class MobileCraneControlsManager : MonoBehaviour {

	public JoyStickOld baseJS;
	public JoyStickOld inOUtJS;

	public CraneBaseRotation baseRotation;
	public CraneArmRotation craneArmRotation;
	public CraneArmInOut craneInOut;

	private bool isEnabled=true;
	
	void OnEnable () 
	{
		isEnabled=true;
	}
	
	
	void Update () 
	{
		if(isEnabled)
		{
			if(inOUtJS.transform.localPosition.y>0.3f)
			{
				craneInOut.inOut=true;
				craneInOut.enable=true;
			}
			else if(inOUtJS.transform.localPosition.y<-0.3f)
			{
				craneInOut.inOut=false;
				craneInOut.enable=true;
			}
			else 
			{
				craneInOut.enable=false;
			}

			if(baseJS.transform.localPosition.y>0.3f)
			{
				craneArmRotation.rotate=true;
				craneArmRotation.enable=true;
			}
			else if(baseJS.transform.localPosition.y<-0.3f)
			{
				craneArmRotation.rotate=false;
				craneArmRotation.enable=true;
			}
			else
			{
				craneArmRotation.enable=false;
			}

			if(baseJS.transform.localPosition.x>0.3f)
			{
				baseRotation.rotate=true;
				baseRotation.enable=true;
			}
			else if(baseJS.transform.localPosition.x<-0.3f)
			{
				baseRotation.rotate=false;
				baseRotation.enable=true;
			}
			else
			{
				baseRotation.enable=false;
			}
		}
	}
	void OnDisable()
	{

		// The crane scripts stop with it, and the next update after enabling sets them again.
		isEnabled=false;
		craneInOut.enable=false;
		craneArmRotation.enable=false;
		baseRotation.enable=false;
	}
}
