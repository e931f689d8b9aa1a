/*
 * Collects its child transforms as path nodes and draws lines between them, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

	public Transform[] nodes;
	public bool isCircular;
	// Use this for initialization
	void Start () 
	{
		Transform[] tempnodes=this.GetComponentsInChildren<Transform>();

		// GetComponentsInChildren returns this object's own transform first, so the copy starts at
		// index 1.
		nodes=new Transform[tempnodes.Length-1];
		for (int i = 0; i < nodes.Length; i++) 
		{
			nodes[i]=tempnodes[i+1];
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		for (int i=0;i<nodes.Length-1;i++)
		{
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
		}
	}
}
