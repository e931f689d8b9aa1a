/*
 * Each frame, reads a joystick object's local position and, past a 0.3 dead zone, tilts the crane
 * arm about x or turns the base about y by 0.5 per frame. Movement starts only on the second
 * consecutive frame outside the dead zone, tracked by two flags. A sound object is switched on
 * during movement and off once both axes are back inside the dead zone.
 */
using UnityEngine;

public class CraneMovement : MonoBehaviour {

	public GameObject CraneArm;
	public GameObject CraneBase;
	public GameObject JoyStickk;
	private JoyStick JoyStickObject;
	/// <summary>
	/// True when the stick was past the vertical threshold on the previous frame, so the first
	/// frame past it only sets the flag.
	/// </summary>
	private bool rotate;

	private bool Baserotate;
	public GameObject CraneSound;


	void Start () {
		JoyStickObject = JoyStickk.GetComponent<JoyStick> ();
	}


	void Update () {
		//Crane Arm Movement
				
		//1
		if (JoyStickObject.transform.localPosition.y > 0.3f) {
			if (rotate) {
				// localRotation.x is a quaternion component, not an angle, so this limit is in
				// quaternion units.
				if (CraneArm.transform.localRotation.x > -0.7) {
					CraneArm.transform.Rotate (-0.5f, 0, 0);
					if (CraneSound != null) {
						CraneSound.SetActive (true);
					}
				}
			}
			rotate = true;
		}
		//3
		else if (JoyStickObject.transform.localPosition.y < -0.3f) {
			if (rotate) {
				if (CraneArm.transform.localRotation.x < 0.7) {
					CraneArm.transform.Rotate (0.5f, 0, 0);
					if (CraneSound != null) {
						CraneSound.SetActive (true);
					}
				}
			}
			rotate = true;
		} else {
			rotate = false;
		}

		//Crane Rotation Controlled by Joystick
		//2
		if (JoyStickObject.transform.localPosition.x > 0.3f) {
			if (Baserotate) {
				CraneBase.transform.Rotate (0, 0.5f, 0);
				if (CraneSound != null) {
					CraneSound.SetActive (true);
				}
			}
			Baserotate = true;
		} 
		//4
		else if (JoyStickObject.transform.localPosition.x < -0.3f) {
			if (Baserotate) {
				CraneBase.transform.Rotate (0, -0.5f, 0);
				if (CraneSound != null) {
					CraneSound.SetActive (true);
				}
			}
			Baserotate = true;
		} else {
			Baserotate = false;
		}

			// Sound stops once the stick is back inside the dead zone and the base is not turning.
			if (JoyStickObject.transform.localPosition.y < 0.3) {
				if (JoyStickObject.transform.localPosition.y > -0.3f && !Baserotate && CraneSound != null) {
					CraneSound.SetActive (false);
				}
			}
		}


}
