using UnityEngine;



/// <summary>
/// Each frame a short ray is cast along transform.right. Hitting colliderNameToBeHit shows
/// HingeButton, and clicking it attaches the hinge and frees the body.
/// </summary>
public class MyRayCaster : MonoBehaviour
{
	
	//    Use this variable to attach a reference to your hinge
	public GameObject HingeButton;
	public GameObject rayHittingObject;
	//hinge attacher reference
	public AttachHingeJoint attachHingeOnPlane;
	//rigidbody which will handle in physics
	public Rigidbody bodyToBeAttached;
	public SmoothFollowCSharp smoothFollow;
	public GameObject camArrow;
	public GameObject arrow;
	public GameObject arrow1;
	public GameObject list;
	public Camera cam;
	public Transform camView;

	// initializeing a ray variable
	private Ray ray;
	// a flag by user defined, by which you can define hinge point attach is looking in a particular collider 
	//    like for example while dragging body of car , i want the car to look at ground , hence i can define name of ground as 
	public string colliderNameToBeHit= string.Empty;
	//    RaycastHit used for collider Hit callback
	private RaycastHit hit;
	//    use this flag , when you need to call attachHinge() on some event only
	//	like in target tracker game , cannon will rotate only when fire is called, hence call cannon 
	//	on fire is called rather then while looking for update
	public bool attachHinge = true;



	void Start()
	{
		// The camera arrow and list stay hidden until the hinge is attached.
		camArrow.SetActive (false);
		list.SetActive (false);

		// injecting a function as callback, which will be called as soon as HingeButton is clicked

		HingeButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(onClick);
		// The direction is fixed here; Update refreshes only the origin, so later rotation doesn't
		// change where the ray points.
		ray = new Ray(transform.position,transform.right);
	}

	
	//    this function define what happens if we click on Lift button for attaching the hinge and moving the car

	public void attachHingeFunction(  )
	{
		attachHingeOnPlane.attach();
			//    setting the IsKinematic flag to false, rigid body is free to do physics calculation
		bodyToBeAttached.isKinematic=false;
		//    Setting our Hinge button to unselectable while the car is applying full force on it
		arrow.SetActive (false);
		arrow1.SetActive (false);
		HingeButton.GetComponent<DialogButton>().enabled = false;
		HingeButton.GetComponent<Animation>().enabled=false;
		
		// Once the load hangs, the camera follows from height 20 and distance 50.
		smoothFollow.height = 20f;
		smoothFollow.distance = 50f;
		camArrow.SetActive (true);
		list.SetActive (true);
		camView.Rotate (0, 0, 0);
	}
	
	//    function for calling click event on Hinge button
	
	private void onClick( GameObject sender)
	{
			// use this variable when you need to click Hinge for thrown body rather then Dragged body
		
		attachHinge = false;
		// With attachHinge false, Update stops raycasting, so rayHittingObject keeps the last hit.
		attachHingeFunction();
	}
	
	void OnCollisionEnter( Collision col)
	{
	}

	//    function for making update call , it will cast a ray each tick and 
	//    check if ray is hitting the collider mentioned in colliderNameToBeHit variable
	void Update ()
	{
		//  draw the ray for debugging purpose only
		Debug.DrawRay(transform.position,transform.right, Color.blue,0.01f);
		ray.origin = transform.position;
		// cast a ray from its impact point on surface (the rayCastPoint) , having direction transform.right, 
		//and having a range 2f

		if(attachHinge && Physics.Raycast(ray,out hit,2f))
		{
			Debug.Log ("Ray hitting : " + hit.collider.name);
			// Any hit object is recorded here, not only the named collider.
			rayHittingObject =  hit.collider.gameObject;

			//check if that ray hit collider is the same collider whose name user is going to attach hinge on
			if(hit.collider.name == colliderNameToBeHit)
			{
				// This script only ever shows HingeButton and never hides it.
				HingeButton.SetActive(true);
				
				
			}
		}
		
	}
	
	
	/// <summary>
	/// Returns the last object hit, which is kept after the ray stops hitting.
	/// </summary>
	public GameObject getRayHitObject()
	{
		return rayHittingObject;

	}

}
