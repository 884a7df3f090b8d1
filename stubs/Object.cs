// Stands in for the Unity engine (part: Object, GameObject, Component, SendMessage, attributes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string objName = "";

		public virtual string name { get => objName; set => objName = value; }
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
		public override int GetHashCode() => base.GetHashCode();

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (obj != null) EngineLoop.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For an object that has a parent, this stub marks its whole root hierarchy to be
			// kept, whereas Unity accepts only root GameObjects (or components on them) and logs a
			// warning for any other.
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, position, rotation);

		public static Object FindObjectOfType(Type type) { Object[] a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in EngineLoop.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, inScene = true, dontDestroy;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			objName = name;
			inScene = !EngineLoop.buildingAsset;
			tr = (Transform)AddComponentSilently(typeof(Transform));
			if (inScene) EngineLoop.objects.Add(this);
		}

		/// <summary>
		/// Any string is taken as a tag and any int as a layer in this stub, whereas Unity throws
		/// when a tag is not defined in the project and rejects layers outside 0 to 31.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform => tr;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentTr)
					if (!t.gameObject.active) return false;
				return inScene && !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			if (!value)
			{
				bool was = activeInHierarchy;
				active = false;
				if (was) EngineLoop.Deactivated(this);
			}
			else
			{
				active = true;
				if (activeInHierarchy) EngineLoop.Activated(this);
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = AddComponentSilently(type);
			if (c is MonoBehaviour mb && activeInHierarchy) EngineLoop.Wake(mb);
			return c;
		}
		internal Component AddComponentSilently(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			EngineLoop.Register(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (Component c in components) if (!c.destroyed && c is T t) l.Add(t); return l.ToArray(); }
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var l = new List<T>();
			Collect(this, includeInactive, l);
			return l.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> l)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (Component c in g.components) if (!c.destroyed && c is T t) l.Add(t);
			foreach (Transform ch in g.tr.children) Collect(ch.gameObject, includeInactive, l);
		}

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Received(Messages.Send(this, methodName, value), methodName, options);
		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			bool any = false;
			for (Transform t = tr; t != null; t = t.parentTr) any |= Messages.Send(t.gameObject, methodName, null);
			Received(any, methodName, options);
		}
		void Received(bool any, string methodName, SendMessageOptions options)
		{
			if (!any && options == SendMessageOptions.RequireReceiver && activeInHierarchy) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A name with '/' in it is compared as a whole in this stub, whereas Unity reads it as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => FirstActive(go => go.objName == name);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FirstActive(go => go.tag == tag);
		static GameObject FirstActive(Func<GameObject, bool> match)
		{
			foreach (GameObject go in EngineLoop.objects)
				if (!go.destroyed && go.activeInHierarchy && match(go)) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
	}

	// Finds methods by name on MonoBehaviours (any visibility, inherited), cached per type.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
		public static MethodInfo Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo mi)) return mi;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && (mi == null || m.GetParameters().Length < mi.GetParameters().Length)) mi = m;
				if (mi != null) break;
			}
			cache[(type, name)] = mi;
			return mi;
		}
		internal static object[] Args(MethodInfo mi, object arg, bool hasArg)
		{
			ParameterInfo[] ps = mi.GetParameters();
			if (ps.Length == 0) return null;
			var a = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) a[i] = i == 0 && hasArg ? arg : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
			return a;
		}
		// Calls the method on every MonoBehaviour of an active object; true if any had it.
		public static bool Send(GameObject go, string name, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour mb)) continue;
				MethodInfo mi = Find(c.GetType(), name);
				if (mi == null) continue;
				any = true;
				EngineLoop.Call(mb, mi, Args(mi, arg, true));
			}
			return any;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The limits are dropped in this stub, whereas Unity's RangeAttribute keeps them in its min
	/// and max fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
