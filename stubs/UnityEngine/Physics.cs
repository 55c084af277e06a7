// Stand-in for the Unity engine's physics and navigation, which can't be had here: nothing is
// simulated but this. Raycast and Linecast test enabled BoxColliders of active objects as boxes
// aligned with the world axes; a Rigidbody moves by its velocity each fixed step and drag slows
// it; a NavMeshAgent walks straight toward its destination.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The world box this collider stands for, if it has one.
		internal virtual bool Box(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			Vector3 c = transform.TransformPoint(center);
			Vector3 h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - h;
			max = c + h;
			return true;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (GameObject go in Host.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled || !c.Box(out Vector3 min, out Vector3 max)) continue;
					float t = Hit(origin, d, min, max);
					if (t >= 0 && t <= maxDistance && t < best)
					{
						best = t;
						hitInfo = new RaycastHit { distance = t, collider = c };
					}
				}
			}
			return best != float.MaxValue;
		}

		public static bool Linecast(Vector3 start, Vector3 end)
		{
			return Raycast(start, end - start, out RaycastHit hit, (end - start).magnitude);
		}

		// Distance along the ray to the box (the slab test), or -1 for a miss; a ray that starts inside
		// a box does not hit it, as in the engine.
		static float Hit(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y && o.z >= min.z && o.z <= max.z) return -1;
			float near = 0, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float mass = 1;
		public void AddTorque(Vector3 torque) { angularVelocity += torque * (Time.fixedDeltaTime / mass); }

		internal override void EndFrame()
		{
			float dt = Time.fixedDeltaTime;
			transform.position += velocity * dt;
			if (angularVelocity != Vector3.zero) transform.rotation = Quaternion.Euler(angularVelocity * (dt * Mathf.Rad2Deg)) * transform.rotation;
			float k = Math.Max(0, 1 - drag * dt);
			velocity *= k;
		}
	}
}

namespace UnityEngine.AI
{
	public sealed class NavMeshAgent : Behaviour
	{
		Vector3? destination;
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updatePosition = true;
		public bool updateRotation = true;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public float remainingDistance { get { return destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0; } }

		public Vector3 desiredVelocity
		{
			get
			{
				if (!destination.HasValue || remainingDistance <= stoppingDistance) return Vector3.zero;
				return (destination.Value - transform.position).normalized * speed;
			}
		}

		internal override void EndFrame()
		{
			Vector3 v = desiredVelocity;
			if (v == Vector3.zero) return;
			Vector3 step = v * Time.deltaTime;
			if (step.magnitude > remainingDistance) step = step.normalized * remainingDistance;
			if (updatePosition) transform.position += step;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(new Vector3(v.x, 0, v.z));
		}
	}
}
