// Stand-in for the Unity engine: Camera, turning screen points into rays and world points for
// perspective and orthographic cameras. Nothing is rendered.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		float Aspect { get { return (float)Screen.width / Screen.height; } }
		float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * Mathf.Abs((float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f)); }

		Vector3 ViewPoint(Vector3 screen, float depth)
		{
			float nx = 2f * screen.x / Screen.width - 1f, ny = 2f * screen.y / Screen.height - 1f;
			return new Vector3(nx * HalfHeight(depth) * Aspect, ny * HalfHeight(depth), depth);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			if (orthographic) return new Ray(transform.TransformPoint(ViewPoint(position, 0f)), transform.forward);
			return new Ray(transform.position, transform.rotation * ViewPoint(position, 1f));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * ViewPoint(position, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = HalfHeight(orthographic ? 1f : view.z);
			return new Vector3((view.x / (half * Aspect) + 1f) * Screen.width / 2f, (view.y / half + 1f) * Screen.height / 2f, view.z);
		}
	}
}
