/*
 * Acts as an on-screen knob: a press starts a drag, the knob follows the pointer within radius of
 * its rest spot, and release snaps it back and switches CraneSound off. Touch is read on Android
 * and iOS and the mouse elsewhere, and both feed the same down, drag and up handlers.
 */
using UnityEngine;

public class JoyStickOld : MonoBehaviour 
{

	private Vector3 oldPosition;
    public GameObject cameraObject;

    private Camera _camera;
	public bool verticalMoveOnly=true;
	public bool horizontalMoveOnly;

	public float radius = 3;
	float dist;
	Vector3 v3Offset;
	/// <summary>
	/// Holds the id of the touch that grabbed the knob, or -1 when none; touch ids are
	/// non-negative, so Moved events from other fingers never match it.
	/// </summary>
	float fingerId = -1;
	Plane plane;

	float distanceOffset;

	public bool joystickEnabled = true;
	public GameObject CraneSound;
	Ray ray;
	RaycastHit hit;

	void Start () 
	{
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	void Update () 
	{
		
		if(joystickEnabled)
		{
			if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer)
			{
				for(int i=0;i<Input.touchCount;i++)
				{
					
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if(Physics.Raycast(ray, out hit))
						{
							if(hit.collider != null)
							{	
								if (hit.collider.transform == this.transform)
								{
									fingerId=Input.GetTouch(i).fingerId;
									OnMouseDownEvent(Input.GetTouch(i).position);
								}	
							}
						}
						
						
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(i).fingerId==fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					
					// Only the owning finger ending resets the knob and releases ownership.
					if(Input.GetTouch(i).phase == TouchPhase.Ended && Input.GetTouch(i).fingerId==fingerId)
					{
						
						OnMouseUpEvent(Input.GetTouch(i).position);
						
						fingerId=-1;
					}
				}
			}
			else
			{
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				
				// The mouse path does no hit test, so a press anywhere on screen starts a drag.
				if(Input.GetMouseButtonDown(0))
				{
					
					OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				
				if(Input.GetMouseButton(0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				
				if(Input.GetMouseButtonUp(0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
			}
		}
	}
	
	public Vector3 GetPosition()
	{
		// Dividing by radius scales the offset so a fully pushed knob has length 1; with radius 3,
		// a knob 1.5 units right of rest returns (0.5, 0, 0).
		return (transform.position - oldPosition) / radius;
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		// The drag plane faces the camera and passes through the knob; v3Offset keeps the grabbed
		// point under the pointer so the knob does not jump to it.
		plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
		
		Ray camRay = _camera.ScreenPointToRay(touch);

		float dist;
		plane.Raycast(camRay, out dist);
		v3Offset = transform.position - camRay.GetPoint(dist);
	}
	
	void OnMouseDragEvent(Vector2 touch)
	{
		Ray camRay = _camera.ScreenPointToRay(touch);
		
		float dist;
		plane.Raycast (camRay, out dist);

		Vector3 v3Pos = camRay.GetPoint(dist);
		Vector3 v3Destinity = v3Pos + v3Offset;
		
		Vector3 direction = v3Destinity - oldPosition;
		
		// ClampMagnitude keeps the knob within radius of rest; a pointer 6 units away with radius
		// 3 places the knob 3 units out in the same direction.
		transform.position = oldPosition + Vector3.ClampMagnitude(direction, radius);
		
		if(verticalMoveOnly)
		{
			transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);
		}
		if(horizontalMoveOnly)
		{
			transform.localPosition = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
		}

		CraneSound.SetActive(true);
		
	}
	
	void OnMouseUpEvent(Vector2 touch)
	{
		transform.position = oldPosition;
		CraneSound.SetActive(false);
	}
	
	public void OnDisable()
	{
		fingerId=-1;
		transform.position = oldPosition;
	}

}
