// Stands in for the Unity engine (part: colliders, Physics.Raycast, LayerMask, Rigidbody).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds => new Bounds(transform.position, Abs(transform.lossyScale));
		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale)));
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;
		public override Bounds bounds
		{
			get { Vector3 s = Abs(transform.lossyScale); float d = 2f * radius * Math.Max(s.x, Math.Max(s.y, s.z)); return new Bounds(transform.TransformPoint(center), new Vector3(d, d, d)); }
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; } = Vector2.zero;
		public virtual Bounds bounds => new Bounds(transform.TransformPoint(offset), Collider.Abs(transform.lossyScale));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public override Bounds bounds => new Bounds(transform.TransformPoint(offset), Collider.Abs(Vector3.Scale(new Vector3(size.x, size.y, 1f), transform.lossyScale)));
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float best = float.PositiveInfinity;
			foreach (Collider c in EngineLoop.colliders)
			{
				if (c.destroyed || !c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (!Hit(ray, c.bounds, out float d) || d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}
		// slab test of a ray against an axis-aligned box; distance from the origin (0 if inside)
		static bool Hit(Ray r, Bounds b, out float dist)
		{
			dist = 0f;
			float tmin = 0f, tmax = float.PositiveInfinity;
			Vector3 o = r.origin, d = r.direction, lo = b.min, hi = b.max;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float l = i == 0 ? lo.x : i == 1 ? lo.y : lo.z, h = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
				if (Math.Abs(di) < 1e-9f) { if (oi < l || oi > h) return false; continue; }
				float t1 = (l - oi) / di, t2 = (h - oi) / di;
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			dist = tmin;
			return true;
		}
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
		static int next;
		internal static void Reset()
		{
			layers.Clear();
			layers["Default"] = 0; layers["TransparentFX"] = 1; layers["Ignore Raycast"] = 2; layers["Water"] = 4; layers["UI"] = 5;
			next = 8;
		}
		static LayerMask() { Reset(); }

		int mask;
		public int value { get => mask; set => mask = value; }
		public static implicit operator int(LayerMask m) => m.mask;
		public static implicit operator LayerMask(int i) => new LayerMask { mask = i };
		public static int NameToLayer(string layerName)
		{
			if (layerName == null) return -1;
			if (!layers.TryGetValue(layerName, out int l))
			{
				if (next > 31) return -1;
				layers[layerName] = l = next++;
			}
			return l;
		}
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}


	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		Vector3 force, torque;

		public void AddForce(Vector3 f) => force += f;
		public void AddRelativeTorque(float x, float y, float z) => torque += new Vector3(x, y, z);

		internal void Simulate(float dt)
		{
			Vector3 f = force, t = torque;
			force = Vector3.zero; torque = Vector3.zero;
			if (isKinematic) return;
			float m = mass > 0f ? mass : 1f;
			velocity += f * (dt / m);
			velocity += transform.forward * (t.x * dt / m);
			velocity *= Math.Max(0f, 1f - drag * dt);
			transform.position += velocity * dt;
		}
	}
}
