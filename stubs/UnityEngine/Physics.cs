// Engine stand-in (Unity 4 is not here): plain physics. A rigidbody moves by its velocity; colliders are
// spheres, boxes and capsules tested by their world bounds; overlaps give OnTrigger*/OnCollisionEnter messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>
		/// useGravity has no effect in this stub: Step never accelerates a body downward, unlike
		/// Unity.
		/// </summary>
		public bool isKinematic, useGravity = true;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Impulse ? f / mass : mode == ForceMode.VelocityChange ? f : mode == ForceMode.Acceleration ? f * Time.deltaTime : f / mass * Time.deltaTime;
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public partial class Collider : Component
	{
		[NonSerialized] bool enabledFlag = true;
		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
	public partial class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds { get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))); } }
	}
	public partial class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		/// <summary>
		/// direction is ignored here: the capsule always stands along local y, and only the x scale
		/// sets its width. Unity lays the capsule along the axis that direction names.
		/// </summary>
		public override Bounds bounds { get { Vector3 s = transform.lossyScale; float r = radius * Math.Abs(s.x) * 2, h = Math.Max(height * Math.Abs(s.y), r); return new Bounds(transform.TransformPoint(center), new Vector3(r, h, r)); } }
	}

	public partial struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
		public bool IntersectRay(Ray r, out float distance)
		{
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(r.direction[i]) < 1e-6f) { if (r.origin[i] < min[i] || r.origin[i] > max[i]) { distance = 0; return false; } continue; }
				float t1 = (min[i] - r.origin[i]) / r.direction[i], t2 = (max[i] - r.origin[i]) / r.direction[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			distance = tmin;
			return tmin <= tmax;
		}
	}

	public partial struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}
	public partial struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider?.transform; } }
		public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
	}

	public partial class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static partial class Physics
	{
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static readonly HashSet<Tuple<int, int>> ignoredLayers = new HashSet<Tuple<int, int>>();

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) { ignored.Add(Tuple.Create(a, b)); ignored.Add(Tuple.Create(b, a)); }
			else { ignored.Remove(Tuple.Create(a, b)); ignored.Remove(Tuple.Create(b, a)); }
		}
		public static void IgnoreLayerCollision(int a, int b) { IgnoreLayerCollision(a, b, true); }
		public static void IgnoreLayerCollision(int a, int b, bool ignore)
		{
			if (ignore) { ignoredLayers.Add(Tuple.Create(a, b)); ignoredLayers.Add(Tuple.Create(b, a)); }
			else { ignoredLayers.Remove(Tuple.Create(a, b)); ignoredLayers.Remove(Tuple.Create(b, a)); }
		}
		static bool Ignored(Collider a, Collider b) { return ignored.Contains(Tuple.Create(a, b)) || ignoredLayers.Contains(Tuple.Create(a.gameObject.layer, b.gameObject.layer)); }

		static IEnumerable<Collider> Colliders() { return Engine.Components(true).OfType<Collider>().Where(c => c.enabled); }

		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody r in Engine.Components(true).OfType<Rigidbody>().Where(r => !r.isKinematic).ToArray())
				r.transform.position += r.velocity * dt;
			Collider[] all = Colliders().ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || Ignored(a, b)) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (a.bounds.Intersects(b.bounds)) now.Add(Tuple.Create(a, b));
				}
			// Only Enter and Stay go to triggers, and only OnCollisionEnter goes to solid pairs.
			// OnCollisionStay and OnCollisionExit are never sent, and overlapping bodies are not
			// pushed apart, unlike Unity.
			foreach (var p in now)
			{
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
				bool enter = !touching.Contains(p);
				if (trigger) { Send(p.Item1, p.Item2, enter ? "OnTriggerEnter" : "OnTriggerStay"); }
				else if (enter) { Send(p.Item1, p.Item2, "OnCollisionEnter"); }
			}
			// a collider deactivated inside a trigger leaves it without OnTriggerExit, as in Unity
			foreach (var p in touching.Where(p => !now.Contains(p)).ToArray())
				if (p.Item1 && p.Item2 && (p.Item1.isTrigger || p.Item2.isTrigger) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy) Send(p.Item1, p.Item2, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}
		static void Send(Collider a, Collider b, string message)
		{
			bool collision = message == "OnCollisionEnter";
			if (a.gameObject) a.gameObject.SendMessage(message, collision ? (object)new Collision { collider = b } : b, SendMessageOptions.DontRequireReceiver);
			if (b.gameObject) b.gameObject.SendMessage(message, collision ? (object)new Collision { collider = a } : a, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = -1) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = -1) { return Raycast(origin, direction, out RaycastHit h, distance, layerMask); }
		/// <summary>
		/// The default mask of -1 includes every layer here, whereas Unity's default mask leaves
		/// out the Ignore Raycast layer.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = -1)
		{
			hit = new RaycastHit();
			var ray = new Ray(origin, direction);
			float best = distance;
			bool found = false;
			// Hits are tested against each collider's world bounding box, not its shape, so a
			// sphere is hit at its box corner. Triggers are always skipped here, while Unity 4
			// raycasts hit triggers by default.
			foreach (Collider c in Colliders())
			{
				// as in Unity, a ray does not hit the collider it starts in
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger || c.bounds.Contains(origin)) continue;
				if (c.bounds.IntersectRay(ray, out float d) && d <= best) { best = d; found = true; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) }; }
			}
			return found;
		}
	}
}
