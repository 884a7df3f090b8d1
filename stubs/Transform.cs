// Stands in for the Unity engine (part: Transform hierarchy with local/world TRS).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lpos = Vector3.zero, lscale = Vector3.one;
		Quaternion lrot = Quaternion.identity;

		public Vector3 localPosition { get => lpos; set => lpos = value; }
		public Quaternion localRotation { get => lrot; set => lrot = value; }
		public Vector3 localScale { get => lscale; set => lscale = value; }
		public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => parentTr == null ? lpos : parentTr.TransformPoint(lpos);
			set => lpos = parentTr == null ? value : parentTr.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTr == null ? lrot : parentTr.rotation * lrot;
			set => lrot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// Here lossyScale multiplies the local scales up the parent chain component by component
		/// and ignores rotation. Unity derives it from the whole world matrix, so the two differ
		/// under a rotated parent with non-uniform scale.
		/// </summary>
		public Vector3 lossyScale => parentTr == null ? lscale : Vector3.Scale(parentTr.lossyScale, lscale);
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lrot * Vector3.Scale(lscale, p) + lpos;
			return parentTr == null ? v : parentTr.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTr != null) p = parentTr.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(lrot) * (p - lpos);
			return new Vector3(Div(v.x, lscale.x), Div(v.y, lscale.y), Div(v.z, lscale.z));
		}
		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		public Transform parent { get => parentTr; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr) return;
			GameObject g = gameObject;
			bool wasActive = g.activeInHierarchy;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			parentTr?.children.Remove(this);
			parentTr = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			bool nowActive = g.activeInHierarchy;
			if (wasActive && !nowActive) EngineLoop.Deactivated(g);
			else if (!wasActive && nowActive) EngineLoop.Activated(g);
		}
		public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}
		public Transform FindChild(string name)
		{
			foreach (Transform c in children)
				if (c.gameObject.objName == name) return c;
			return null;
		}
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void Rotate(float xAngle, float yAngle, float zAngle) => lrot = lrot * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
