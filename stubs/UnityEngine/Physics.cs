// Engine stand-in: rigidbodies on exact parabolas, sphere colliders with trigger events, rays, and a
// pinhole camera looking down +z from its position.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		bool mEnabled = true;
		public bool isTrigger;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal Vector3 WorldCenter { get { return transform.position; } }
		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.localScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<KeyValuePair<Collider, Collider>> sTouching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset() { sTouching.Clear(); }

		static List<SphereCollider> Colliders()
		{
			List<SphereCollider> list = new List<SphereCollider>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					foreach (SphereCollider c in go.GetComponents<SphereCollider>())
						if (c.enabled)
							list.Add(c);
			return list;
		}

		// p += v dt + g dt^2/2; v += g dt. Then each new overlap of a rigidbody's collider with a trigger
		// sends OnTriggerEnter to both objects.
		internal static void Step(float dt)
		{
			List<SphereCollider> colliders = Colliders();
			foreach (GameObject go in Engine.Objects())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || body.isKinematic || !go.activeInHierarchy)
					continue;
				go.transform.position = go.transform.position + body.velocity * dt + gravity * (dt * dt / 2f);
				body.velocity = body.velocity + gravity * dt;
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (SphereCollider a in colliders)
			{
				if (a.attachedRigidbody == null)
					continue;
				foreach (SphereCollider b in colliders)
				{
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger))
						continue;
					if (Vector3.Distance(a.WorldCenter, b.WorldCenter) < a.WorldRadius + b.WorldRadius)
						now.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			}
			// Destruction waits for the end of the frame, so every collider here is still alive.
			foreach (KeyValuePair<Collider, Collider> pair in now)
				if (!sTouching.Contains(pair))
				{
					Engine.SendToObject(pair.Key.gameObject, "OnTriggerEnter", pair.Value);
					Engine.SendToObject(pair.Value.gameObject, "OnTriggerEnter", pair.Key);
				}
			sTouching = now;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (SphereCollider c in Colliders())
			{
				Vector3 oc = ray.origin - c.WorldCenter;
				float b = Vector3.Dot(oc, ray.direction);
				float disc = b * b - (oc.sqrMagnitude - c.WorldRadius * c.WorldRadius);
				if (disc < 0f)
					continue;
				float t = -b - Mathf.Sqrt(disc);
				// An origin inside a sphere hits at the far side here, whereas Unity's Raycast
				// does not detect colliders that contain its origin.
				if (t < 0f)
					t = -b + Mathf.Sqrt(disc);
				if (t < 0f || (found && t >= hitInfo.distance))
					continue;
				found = true;
				hitInfo.collider = c;
				hitInfo.distance = t;
			}
			return found;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		float Focal { get { return Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x * Focal / d.z, Screen.height / 2f + d.y * Focal / d.z, d.z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 dir = new Vector3((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1f);
			return new Ray(transform.position, dir);
		}
	}
}
