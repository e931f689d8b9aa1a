/*
 * Each frame a ray is cast 10 units forward from the position plus offset. The results are exposed
 * through rayHitting and hit for other scripts.
 */
using UnityEngine;

public class CheckForTrafficCollision : MonoBehaviour {

	private Ray checkAhead ;
	public RaycastHit hit;
	public Vector3 offset = Vector3.zero;
	public bool rayHitting ;

	void Start () {
		checkAhead = new Ray (transform.position, transform.forward);
	
	}
	
	// Update is called once per frame
	void Update () {

		// The offset is added in world space and does not turn with the object.
		checkAhead.origin = transform.position + offset;
		checkAhead.direction = transform.forward;
		// The debug line is one unit long, because forward is a unit vector, while the cast
		// reaches 10.
		Debug.DrawRay (checkAhead.origin, checkAhead.direction, Color.blue);


		if (Physics.Raycast (checkAhead, out hit, 10f)) {
			rayHitting = true;
			Debug.Log ("Ray Hit With Collider Named: " + hit.collider.name);
		} else {
			rayHitting = false;
		}
	}
}
