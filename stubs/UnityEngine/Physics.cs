// Stands in for Unity (4.x API): box colliders, raycasts, trigger and collision messages, an orthographic camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box: center and size scale with the object.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Only position and lossyScale go into these bounds; rotation is ignored, whereas Unity's
		/// box turns with its object.
		/// </summary>
		internal Vector3 Min { get { return transform.position + Vector3.Scale(transform.lossyScale, center - size * 0.5f); } }
		internal Vector3 Max { get { return transform.position + Vector3.Scale(transform.lossyScale, center + size * 0.5f); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		static BoxCollider[] Active()
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider c in Active())
			{
				Vector3 min = c.Min, max = c.Max;
				// near starts at 0, so a ray that begins inside a box hits it at distance 0, where
				// Unity skips colliders that contain the origin; distance is also counted in
				// lengths of direction, which Unity normalises.
				float near = 0f, far = maxDistance;
				bool hit = Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far);
				if (hit && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(dir) < 1e-9f)
				return origin >= min && origin <= max;
			float a = (min - origin) / dir, b = (max - origin) / dir;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>
		/// Pairs with a Rigidbody on one side: OnTriggerEnter once as a trigger starts to overlap,
		/// OnCollisionStay each step solid boxes overlap and OnCollisionExit when they part.
		/// </summary>
		internal static void Step()
		{
			BoxCollider[] all = Active();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			foreach (BoxCollider a in all.Where(c => c.GetComponent<Rigidbody>() != null))
				foreach (BoxCollider b in all)
					if (b.gameObject != a.gameObject && Overlap(a, b) && !now.Contains(Tuple.Create(b, a)))
					{
						Tuple<BoxCollider, BoxCollider> pair = Tuple.Create(a, b);
						now.Add(pair);
						// Only OnTriggerEnter, OnCollisionStay and OnCollisionExit are sent; Unity
						// also sends OnTriggerStay, OnTriggerExit and OnCollisionEnter.
						if (a.isTrigger || b.isTrigger)
						{
							if (!touching.Contains(pair))
							{
								Host.Send(a.gameObject, "OnTriggerEnter", b);
								Host.Send(b.gameObject, "OnTriggerEnter", a);
							}
						}
						else
						{
							Host.Send(a.gameObject, "OnCollisionStay", new Collision { collider = b });
							Host.Send(b.gameObject, "OnCollisionStay", new Collision { collider = a });
						}
					}
			foreach (Tuple<BoxCollider, BoxCollider> gone in touching.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger))
			{
				Host.Send(gone.Item1.gameObject, "OnCollisionExit", new Collision { collider = gone.Item2 });
				Host.Send(gone.Item2.gameObject, "OnCollisionExit", new Collision { collider = gone.Item1 });
			}
			touching = now;
		}
	}

	/// <summary>Orthographic, looking along +z; it sees orthographicSize units above and below its centre.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x / Screen.width * 2f - 1f) * HalfWidth, p.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, p.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(((position.x - p.x) / HalfWidth + 1f) * Screen.width / 2f, ((position.y - p.y) / orthographicSize + 1f) * Screen.height / 2f, position.z - p.z);
		}
	}
}
