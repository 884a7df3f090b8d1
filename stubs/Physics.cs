// Stands in for the Unity engine (part: colliders, Physics.Raycast, LayerMask, Rigidbody).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public abstract Bounds bounds { get; }
		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>
		/// Rotation is ignored in this stub, so the box keeps its scaled size along the world axes,
		/// whereas Unity's bounds enclose the rotated box.
		/// </summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale)));
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public override Bounds bounds => new Bounds(transform.position, Collider.Abs(Vector3.Scale(new Vector3(size.x, size.y, 1f), transform.lossyScale)));
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float best = float.PositiveInfinity;
			foreach (Collider c in EngineLoop.colliders)
			{
				if (c.destroyed || !c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// A ray that starts inside a box hits it at distance 0 in this stub, whereas
				// Unity's Raycast does not report colliders that contain its origin.
				if (!Hit(ray, c.bounds, out float d) || d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}
		// slab test of a ray against an axis-aligned box; distance from the origin (0 if inside)
		static bool Hit(Ray r, Bounds b, out float dist)
		{
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			float tmin = 0f, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					dist = 0f;
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			dist = tmin;
			return tmin <= tmax;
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

		/// <summary>
		/// A name that is not defined gives -1 in Unity but a new layer number in this stub.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			// the project's own layers are numbered as the scripts first ask for them
			if (!layers.TryGetValue(layerName, out int l)) layers[layerName] = l = next++;
			return l;
		}
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) m |= 1 << NameToLayer(n);
			return m;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float drag { get; set; }
		public float mass { get; set; } = 1f;
		Vector3 torque;

		public void AddRelativeTorque(float x, float y, float z) => torque += new Vector3(x, y, z);

		// Torque about the body's x axis rolls it along its forward axis, as wheels do; drag slows it.
		internal void Simulate(float dt)
		{
			velocity += transform.forward * (torque.x * dt / mass);
			torque = Vector3.zero;
			velocity *= Math.Max(0f, 1f - drag * dt);
			transform.position += velocity * dt;
		}
	}
}
