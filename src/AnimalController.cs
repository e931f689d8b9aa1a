/*
 * Each frame turns the joystick position into finalSpeed, eases Time.timeScale back up toward 1,
 * and pulls moveDirection.y down as gravity. The rest of Update only logs the joystick's vertical
 * value. Start fetches the JoyStick from moveJoystickObject, so that object must be assigned and
 * carry a JoyStick before Update first runs.
 */
using UnityEngine;

public class AnimalController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		moveJoystick = moveJoystickObject.GetComponent<JoyStick> ();
	}
	public GameObject moveJoystickObject;
	private JoyStick moveJoystick;
	public float speed = 5.0f;
	float jumpSpeed = 10.0f;
	bool canJump =  true;
	private Vector3 moveDirection = Vector3.zero;
	public GameObject AnimalObject;
	float finalSpeed;
	Vector3 velocity;
	public float radius = 5.0F;
	int hitCount;
	RaycastHit hit;
	float distance;
	public int chek;
	public Vector3 stuff;
	private AudioSource mainAudioSource;
	// Update is called once per frame
	void Update ()
	{
		Vector2 absPosition = new Vector2 (Mathf.Abs (moveJoystick.GetPosition ().x), Mathf.Abs (moveJoystick.GetPosition ().y));
		
		float vel;
		// The larger absolute axis sets the speed, so a diagonal is not faster. For example,
		// joystick (-0.3, 0.8) gives abs (0.3, 0.8), so vel is 0.8 and finalSpeed is 5 * 0.8 = 4.
		if ((absPosition.x) > absPosition.y) {
			
			vel = absPosition.x;
			
			finalSpeed = speed * (vel);
		} else {
			vel = absPosition.y;
			
			finalSpeed = speed * (vel);
		}
		
		if (Time.timeScale < 1f) {
			// Time scale rises by 0.03 per frame, not per second. From 0.5 it passes 1 after 17
			// frames (0.5 + 17 * 0.03 = 1.01).
			Time.timeScale += .03f;
			// The clamp keeps an overshoot such as 1.01 from speeding the game up.
			if (Time.timeScale > 1f) {
				Time.timeScale = 1f;
			}
		}
		
		if (moveJoystick.GetPosition().y < 0){
			Debug.Log("y" + moveJoystick.GetPosition().y);
		}
		
		// Gravity
		moveDirection.y -= 13 * Time.deltaTime;
		
		if(Mathf.Abs (moveJoystick.GetPosition ().y) > 0){
			if (Mathf.Abs (moveJoystick.GetPosition ().y) < 0.5f && moveDirection.y <= 0) {
				Debug.Log("y" + moveJoystick.GetPosition().y);
			}
		}
		
		if( Mathf.Abs (moveJoystick.GetPosition ().y) >= 0.5f) {
			
			Debug.Log("y" + moveJoystick.GetPosition().y);
		}else
		{
		
			if (moveJoystick.GetPosition ().y == 0 && moveDirection.y <= 0) {
			}
		}
	}

}
