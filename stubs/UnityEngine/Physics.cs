// Stand-in for the Unity engine: colliders, rigidbodies, joints and ray casts. There is no physics
// simulation: bodies, wheels and joints keep their state as plain fields. Physics.Raycast tests the
// enabled box colliders of active objects, axis-aligned, and returns the nearest hit.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class MeshCollider : Collider
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 centerOfMass;

		public void AddForce(Vector3 force)
		{
			// The velocity changes at once, by one fixed step's worth, whereas Unity queues the
			// force and applies it during the next physics step.
			if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
		}
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Collision
	{
		internal Collision(Collider other) { collider = other; }

		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			bool found = false;
			foreach (GameObject go in Engine.SceneObjects().Where(o => o.activeInHierarchy))
			{
				foreach (BoxCollider box in go.components.OfType<BoxCollider>().Where(b => b.enabled))
				{
					if (!Enter(ray, box, out float distance) || distance > nearest) continue;
					nearest = distance;
					found = true;
					hitInfo = new RaycastHit { collider = box };
				}
			}
			return found;
		}

		static bool Enter(Ray ray, BoxCollider box, out float distance)
		{
			Vector3 scale = box.transform.lossyScale;
			Vector3 centre = box.transform.position + Vector3.Scale(scale, box.center);
			Vector3 half = Vector3.Scale(scale, box.size) / 2f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { centre.x - System.Math.Abs(half.x), centre.y - System.Math.Abs(half.y), centre.z - System.Math.Abs(half.z) };
			float[] hi = { centre.x + System.Math.Abs(half.x), centre.y + System.Math.Abs(half.y), centre.z + System.Math.Abs(half.z) };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0f; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0f;
		}
	}
}
