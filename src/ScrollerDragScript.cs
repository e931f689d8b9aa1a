/*
 * Lets the player drag this knob up and down a fixed screen column, clamped to local y between
 * -0.5 and 0.5. Each frame, Update casts a camera ray through every touch, or through the mouse on
 * other platforms. It acts only when the hit collider is tagged "Scroller". A press stores the
 * offset between the object and the pointer's world point, and each drag moves the object to
 * pointer plus offset, then clamps it.
 */
using UnityEngine;


/// <summary>
/// RequireComponent adds a BoxCollider when missing, so this object has a collider for the rays to
/// hit.
/// </summary>
[RequireComponent (typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset ;
	
	public GameObject cameraObject;
	private Camera cam;
	
	private Vector3 originalPos;
	
	private Rigidbody planeObjectRigidbody;
	
	private RaycastHit hit;
	
	private Ray myRay ;
	
	private Ray ray;
	
	private Touch touch ;

	
	private int Platform;
	
	
	private bool isScrollerSelected;
	
	private float oldPositionY;
	
	
	private float rotation_limit ;
	
	// Use this for initialization
	void Start()
	{
		cam = cameraObject.GetComponent<Camera>();
		originalPos = transform.localPosition;
		
		oldPositionY = transform.position.y;
		
		rotation_limit = 500;
	
	}
	
	void Update()
	{
		
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			for(int index = 0; index < Input.touchCount; index++)
			{
				
				touch = Input.GetTouch(index);
				
				
				ray = cam.ScreenPointToRay(touch.position);
				
				isScrollerSelected = false;
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.collider != null)
					{
						
						
						// The tag check matches any collider tagged "Scroller", not necessarily
						// this object.
						if(hit.collider.tag == "Scroller")
						{
							
							
							if (touch.phase == TouchPhase.Began)
							{
								
								OnMouseDownEvent(touch.position);
							}
							
							if (touch.phase == TouchPhase.Moved)
							{


								OnMouseDragEvent(touch.position);
							}
							
							if (touch.phase == TouchPhase.Ended)
							{
								OnMouseEndedEvent(touch.position);
							}
							
							if (touch.phase == TouchPhase.Canceled)
							{
								OnMouseEndedEvent(touch.position);
							}
							
							// OnMouseEndedEvent has no body, so the Ended, Canceled and Stationary
							// phases change nothing.
							if (touch.phase == TouchPhase.Stationary)
							{
								OnMouseEndedEvent(touch.position);
							}
							
						}
					}
				}
				
			}
		}
		else
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider != null)
				{
					
					
					if(hit.collider.tag == "Scroller")
					{
						if(Input.GetMouseButtonDown(0))
						{
							
							OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
						}
						
						
						// GetMouseButton is also true on the press frame, so a drag step runs
						// right after the offset is set.
						if(Input.GetMouseButton(0))
						{
							
							
							OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
						}
						
						
						
						
						if(Input.GetMouseButtonUp(0))
						{
							OnMouseEndedEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
						}
					}
					
				}
			}
			
		}
		
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		
		// Only the pointer's y is used. Screen x is fixed at Utils.getX(74), and depth is fixed at
		// 10 units from the camera.
		offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Utils.getX(74), touch.y, 10));
		
	}
	
	
	public void Reset()
	{
		// Unity also calls a method named Reset in the editor when the component is added or
		// reset. Local y 1 lies outside the drag range, so the next drag clamps it to 0.5.
		transform.localPosition = new Vector3(0,1,0);
	}
	
	
	void OnMouseDragEvent(Vector2 touch)
	{
		
		float maxNobScrollerY = 0.5f;
		float minNobScrollerY = -0.5f;
		
		Vector3 curScreenPoint = new Vector3(Utils.getX(74),touch.y , 10);
		
		Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;
		
		
		oldPositionY = curPosition.y;			
		
		if(originalPos.y < transform.localPosition.y)//we pulled down
		{
			
		}
		
		else if(originalPos.y > transform.localPosition.y)
		{
			
		}
		
		
		// World position is set first and then clamped in local space. A pointer giving local y
		// 0.8 ends at (0, 0.5, 0), with x and z forced to 0.
		transform.position = curPosition;
		
		float yClachValue = Mathf.Clamp(transform.localPosition.y , minNobScrollerY, maxNobScrollerY);
		
		
		transform.localPosition = new Vector3(0, yClachValue, 0);
	
	}
	
	
	void OnMouseEndedEvent(Vector3 touch)
	{
	
	}
	
}
