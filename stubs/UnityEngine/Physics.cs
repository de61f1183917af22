// Stand-in for the Unity engine's physics (UnityEngine), plain: colliders are axis-aligned boxes (spheres for
// SphereCollider) around their transform; rays, sphere casts and overlaps test them against layer masks; each
// frame overlapping pairs with a trigger get OnTriggerEnter/Stay/Exit. No solver: CharacterController.Move
// just moves its transform (and sends no OnControllerColliderHit).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField]
		bool _enabled = true;

		public bool isTrigger;

		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		// World-space axis-aligned box around the collider.
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 local = LocalExtents();
				Vector3 s = t.lossyScale;
				Vector3 e = new Vector3(Math.Abs(local.x * s.x), Math.Abs(local.y * s.y), Math.Abs(local.z * s.z));
				Quaternion q = t.rotation;
				Vector3 ax = q * Vector3.right, ay = q * Vector3.up, az = q * Vector3.forward;
				Vector3 world = new Vector3(
					Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
					Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
					Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
				return new Bounds(t.TransformPoint(LocalCenter()), world * 2f);
			}
		}

		internal virtual Vector3 LocalCenter()
		{
			return Vector3.zero;
		}

		internal virtual Vector3 LocalExtents()
		{
			return new Vector3(0.5f, 0.5f, 0.5f);
		}

		// Sphere collider in world space, or radius < 0 for box-shaped ones.
		internal virtual float WorldRadius()
		{
			return -1f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalExtents() { return size * 0.5f; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalExtents() { return new Vector3(radius, radius, radius); }

		internal override float WorldRadius()
		{
			Vector3 s = transform.lossyScale;
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 LocalExtents() { return new Vector3(radius, Math.Max(radius, height * 0.5f), radius); }

		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled || !gameObject.activeInHierarchy)
			{
				Debug.LogError("CharacterController.Move called on inactive controller");
				return CollisionFlags.None;
			}
			transform.position += motion;
			return CollisionFlags.Below;
		}
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float moveLength { get; internal set; }
	}

	public struct RaycastHit
	{
		internal Collider _collider;

		public Vector3 point;
		public Vector3 normal;
		public float distance;

		public Collider collider { get { return _collider; } }
		public Transform transform { get { return (object)_collider != null ? _collider.transform : null; } }
	}

	public sealed class Physics
	{
		const int AllLayers = -1;

		static readonly HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Candidates(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Engine._colliders)
			{
				if (!c._destroyed && c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.gameObject.IsLive)
					list.Add(c);
			}
			return list;
		}

		// Ray (or sphere of that radius swept along the ray) against one collider; distance 0 when it starts inside.
		internal static bool RaycastCollider(Collider c, Ray ray, float maxDistance, float radius, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float r = c.WorldRadius();
			float d;
			Vector3 normal;
			if (r >= 0f)
			{
				Vector3 center = c.transform.TransformPoint(c.LocalCenter());
				float rr = r + radius;
				Vector3 oc = ray.origin - center;
				float b = Vector3.Dot(oc, ray.direction);
				float cc = oc.sqrMagnitude - rr * rr;
				if (cc <= 0f)
					d = 0f;
				else
				{
					float disc = b * b - cc;
					if (b > 0f || disc < 0f)
						return false;
					d = -b - (float)Math.Sqrt(disc);
				}
				normal = (ray.GetPoint(d) - center).normalized;
			}
			else
			{
				Bounds box = c.bounds;
				if (radius > 0f)
					box.Expand(radius * 2f);
				if (!box.IntersectRay(ray, out d))
					return false;
				normal = BoxNormal(box, ray.GetPoint(d));
			}
			if (d > maxDistance)
				return false;
			hit._collider = c;
			hit.distance = d;
			hit.point = ray.GetPoint(d) - normal * radius;
			hit.normal = normal;
			return true;
		}

		static Vector3 BoxNormal(Bounds box, Vector3 p)
		{
			Vector3 local = p - box.center;
			Vector3 e = box.extents;
			float best = float.MaxValue;
			Vector3 normal = Vector3.up;
			for (int i = 0; i < 3; i++)
			{
				float gap = Math.Abs(Math.Abs(local[i]) - e[i]);
				if (gap < best)
				{
					best = gap;
					normal = Vector3.zero;
					normal[i] = local[i] >= 0f ? 1f : -1f;
				}
			}
			return normal;
		}

		static List<RaycastHit> Cast(Ray ray, float radius, float distance, int layerMask, bool includeStartInside)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Candidates(layerMask))
			{
				RaycastHit hit;
				if (RaycastCollider(c, ray, distance, radius, out hit) && (includeStartInside || hit.distance > 0f))
					hits.Add(hit);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			List<RaycastHit> hits = Cast(ray, 0f, distance, layerMask, false);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			return Cast(new Ray(origin, direction), radius, distance, layerMask, true).ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> result = new List<Collider>();
			foreach (Collider c in Candidates(layerMask))
			{
				if (Overlaps(c, position, radius))
					result.Add(c);
			}
			return result.ToArray();
		}

		static bool Overlaps(Collider c, Vector3 position, float radius)
		{
			float r = c.WorldRadius();
			if (r >= 0f)
				return (c.transform.TransformPoint(c.LocalCenter()) - position).sqrMagnitude <= (r + radius) * (r + radius);
			return c.bounds.SqrDistance(position) <= radius * radius;
		}

		static bool Overlaps(Collider a, Collider b)
		{
			float ra = a.WorldRadius();
			if (ra >= 0f)
				return Overlaps(b, a.transform.TransformPoint(a.LocalCenter()), ra);
			float rb = b.WorldRadius();
			if (rb >= 0f)
				return Overlaps(a, b.transform.TransformPoint(b.LocalCenter()), rb);
			return a.bounds.Intersects(b.bounds);
		}

		// Once a frame: trigger messages for the overlapping pairs in which one collider is a trigger. Colliders of one
		// hierarchy are taken as parts of one body (or as level geometry) and never trigger each other.
		internal static void UpdateTriggers()
		{
			List<Collider> live = Candidates(AllLayers);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if ((a.isTrigger || b.isTrigger) && (object)a.transform.root != b.transform.root && Overlaps(a, b))
						now.Add(a._instanceId < b._instanceId ? (a, b) : (b, a));
				}
			}
			foreach ((Collider a, Collider b) pair in now)
				SendPair(pair.a, pair.b, _touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) pair in _touching)
			{
				if (!now.Contains(pair) && pair.a && pair.b && pair.a.enabled && pair.b.enabled && pair.a.gameObject.IsLive && pair.b.gameObject.IsLive)
					SendPair(pair.a, pair.b, "OnTriggerExit");
			}
			_touching.Clear();
			_touching.UnionWith(now);
		}

		static void SendPair(Collider a, Collider b, string message)
		{
			if (a && a.gameObject.IsLive)
				a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (b && b.gameObject.IsLive)
				b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}
	}
}
