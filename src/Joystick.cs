/*
 * Turns a drag on this object into a joystick offset: the object follows the pointer, clamped to
 * radius around its start position, and snaps back on release. On Android and iOS each touch is
 * raycast, and only the finger whose press began on this object's collider drives it. On other
 * platforms the left mouse button drives it from any screen point. Callers read the offset through
 * GetPosition.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {

	//set by user
	public float radius = 3;	
	public GameObject cameraObject = null; 
	
	private Vector3 oldPosition; 
	private Camera _camera = null; 
	private float dist;
	/// <summary>
	/// -1 means no finger owns the joystick; it is stored as a float and compared with the int
	/// finger ids.
	/// </summary>
	private float fingerId = -1;
	/// <summary>
	/// Gap between the object and the pressed point, so the object keeps its offset instead of
	/// jumping under the pointer.
	/// </summary>
	private Vector3 v3Offset;
	
	/// <summary>
	/// Plane through the object facing the camera, set on each press; drags project the pointer
	/// onto it.
	/// </summary>
	private Plane plane;
	private float distanceOffset;

	private Ray ray;
	private RaycastHit hit;
	
	//joystick enabling flag
	public bool joystickEnabled = true; 

	// Use this for initialization
	void Start () {

		oldPosition = this.transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
	
		//if joystick is enabled
		if (joystickEnabled) { 

			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				
				for(int i = 0; i < Input.touchCount; i++){
					
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					if( Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray,out hit) && hit.collider != null
					   && hit.collider.gameObject.transform == this.transform){
						fingerId = Input.GetTouch(i).fingerId;
						
						OnMouseDownEvent(Input.GetTouch(i).position);
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved ) {
						if(Input.GetTouch(i).fingerId == fingerId) {
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended) {
						if(Input.GetTouch(i).fingerId == fingerId) {
							OnMouseUpEvent(Input.GetTouch(i).position);
							// Clearing the id keeps later moves of that finger from reaching the
							// drag handler.
							fingerId = -1;
						}
					}
				}
				
				
			}	
			
			else{
				
				ray = _camera.ScreenPointToRay(Input.mousePosition);
				if(Input.GetMouseButtonDown(0)) {
					OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if(Input.GetMouseButton(0)) {
					
					OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if(Input.GetMouseButtonUp(0)) {
					
					OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
			}
		}
	}
	
	public Vector3 GetPosition() {
		
		// Full deflection gives length 2: with radius 3, a knob moved 3 units right returns (2, 0,
		// 0).
		return ((this.transform.position - oldPosition) / radius) * 2;
		
	}
	
	
	private void OnMouseDownEvent(Vector2 touch) 
	{
		
		
		plane.SetNormalAndPosition (_camera.transform.forward, this.transform.position);
		
		Ray ray = _camera.ScreenPointToRay(touch);
		var enter = 0.0f;
		plane.Raycast (ray, out enter);
		v3Offset = this.transform.position - ray.GetPoint (enter);
		
	}
	

	private void OnMouseDragEvent(Vector2 touch) {
		
		Ray ray = _camera.ScreenPointToRay(touch);
		
		var enter = 0.0f;
		plane.Raycast (ray, out enter);
		var v3Pos = ray.GetPoint (enter);
		
		
		var v3Destination = (v3Pos + v3Offset);
		
		var direction = v3Destination - oldPosition;
		
		// A pointer 5 units from rest with radius 3 leaves the knob 3 units out in the same
		// direction.
		this.transform.position =  oldPosition + Vector3.ClampMagnitude(direction, radius); 
		
	}
	
	
	private void OnMouseUpEvent(Vector2 touch) {
		
		this.transform.position = oldPosition;


	}
	
	
}
