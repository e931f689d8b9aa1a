/*
 * Drives its object along a PathWay: each frame it turns toward objectToMoveTowards, moves
 * forward, and targets the next node once within 2 units of the current one. A circular path wraps
 * back to node 0.
 */
using UnityEngine;

public class TrainWayPointFollow : MonoBehaviour 
{
	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	private Transform currentNodeTrasform;

	public bool isCustomStart;
	private bool follow=true;

	
	// Use this for initialization
	void Start () 
	{
		follow=false;
		Debug.Log ("TrainWayPointFollow starts");
		if(isCustomStart)
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else 
		{
			// objectToMoveTowards is not set from the node here, so the first heading is whatever
			// it already holds.
			currentNodeTrasform=path.nodes [currentNodeIndex];
			follow=true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(follow)
		{
			// Clamp01 caps the blend at 1; turnSpeed 2 at 0.02 s frames turns 4% of the remaining
			// angle per frame, and speed 10 gives 0.2 units forward.
			float myturnSpeed=Mathf.Clamp01(turnSpeed*Time.deltaTime);

			transform.rotation =Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(objectToMoveTowards.position-transform.position),myturnSpeed);
			float mySpeed=Mathf.Clamp01(speed*Time.deltaTime);
		
			transform.position +=transform.forward*mySpeed;
		
			Debug.DrawLine(transform.position,objectToMoveTowards.position,Color.cyan);
		
			checkAndChangeNextNode();
		}
	}

	void checkAndChangeNextNode()
	{
		// On a non-circular path the last node stays the target once it is reached.
		if(currentNodeIndex<path.nodes.Length-1 && (transform.position-path.nodes[currentNodeIndex].position).magnitude<2.0f)
		{
			currentNodeIndex ++;
			objectToMoveTowards=path.nodes[currentNodeIndex];
		}
		// The wrap runs in the same call that reaches the last node, so on a circular path the
		// heading goes from the second-to-last node straight to node 0.
		if(path.isCircular && path.nodes.Length-1==currentNodeIndex)
		{
			currentNodeIndex=0;
			objectToMoveTowards=path.nodes[currentNodeIndex];
			currentNodeTrasform =path.nodes[currentNodeIndex];
		}
	}


	public void setNewPath(PathWay path_)
	{
		Debug.Log ("setting New Path for"+this.gameObject.name);
		path=path_;
		currentNodeIndex=0;
		objectToMoveTowards=path.nodes[currentNodeIndex];
		currentNodeTrasform =path.nodes[currentNodeIndex];
		// follow stays false, so motion stops until setCustomStartNode sets it again.
		follow=false;
	}

	public void setCustomStartNode(GameObject customStartNode)
	{
		Debug.Log ("setting new path with custom node");
		for (int i=0;i<path.nodes.Length;i ++)
		{
			if(customStartNode.name==path.nodes[i].name)
			{
				Debug.Log ("---->customNodeIndex:"+i);
				currentNodeIndex=i;
				objectToMoveTowards=path.nodes[i];
				currentNodeTrasform=objectToMoveTowards;
				break;
			}
		}
		// follow is set even when no node name matches, keeping the previous index and target.
		follow=true;
	}
}
