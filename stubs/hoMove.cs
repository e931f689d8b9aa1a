// Stand-in for the Simple Waypoint System's path mover (hoMove): moves its object along the
// waypoints at speed units per second, in a loop. Pause stops it, Resume lets it go on.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5f;
	int current;
	bool paused;

	void Update()
	{
		if (paused || waypoints == null || waypoints.Length == 0) return;
		Vector3 toPoint = waypoints[current].position - transform.position;
		float step = speed * Time.deltaTime;
		if (toPoint.magnitude <= step)
		{
			transform.position = waypoints[current].position;
			current = (current + 1) % waypoints.Length;
		}
		else transform.position += toPoint.normalized * step;
	}

	public void Pause() { paused = true; }

	public void Resume() { paused = false; }
}
