// Stands in for the Unity engine (part: the player loop on simulated time, scene loading, Instantiate's copying, Time, Application, Debug).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static Action<string> SceneBuilder;
		public static TextWriter Log = Console.Out;
		public static bool QuitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>(), lateUpdaters = new List<MonoBehaviour>(), fixedUpdaters = new List<MonoBehaviour>(), pendingStarts = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Collider2D> colliders2D = new List<Collider2D>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static List<Action> posted = new List<Action>();
		static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		internal static bool buildingAsset;
		internal static string pendingLevel;

		internal sealed class InvokeEntry { public MonoBehaviour owner; public MethodInfo method; public string name; public double due; public float rate; public bool cancelled; }

		// Engine messages a script type declares, looked up once per type.
		internal sealed class TypeInfo
		{
			/// <summary>
			/// Only these messages are looked up. Unlike Unity, 3D triggers get OnTriggerEnter
			/// alone, with no OnTriggerExit or OnTriggerStay, and 2D triggers get no
			/// OnTriggerStay2D.
			/// </summary>
			public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnTriggerEnter, OnTriggerEnter2D, OnTriggerExit2D;
		}
		static readonly Dictionary<Type, TypeInfo> infos = new Dictionary<Type, TypeInfo>();
		static TypeInfo InfoOf(Type t)
		{
			if (infos.TryGetValue(t, out TypeInfo i)) return i;
			i = new TypeInfo();
			foreach (FieldInfo f in typeof(TypeInfo).GetFields()) f.SetValue(i, Messages.Find(t, f.Name));
			return infos[t] = i;
		}

		// Every live scene object, active or not (for the host's look-ups by name).
		public static GameObject[] AllObjects => objects.FindAll(o => !o.destroyed).ToArray();

		public static void Post(Action a) { lock (posted) posted.Add(a); }

		// ---- registration and life cycle ----
		internal static void Register(Component c)
		{
			switch (c)
			{
				case MonoBehaviour mb:
					mb.eng_info = InfoOf(mb.GetType());
					if (mb.eng_info.Update != null) updaters.Add(mb);
					if (mb.eng_info.LateUpdate != null) lateUpdaters.Add(mb);
					if (mb.eng_info.FixedUpdate != null) fixedUpdaters.Add(mb);
					break;
				case Collider col: colliders.Add(col); break;
				case Collider2D col2: colliders2D.Add(col2); break;
				case Rigidbody rb: bodies.Add(rb); break;
				case Camera cam: cameras.Add(cam); break;
			}
		}

		internal static void Call(MonoBehaviour mb, MethodInfo mi, object[] args = null)
		{
			try { mi.Invoke(mi.IsStatic ? null : mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception ex) { LogException(ex); }
		}

		internal static void LogException(Exception ex)
		{
			string[] stack = (ex.StackTrace ?? "").Split('\n');
			Log.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message);
			int shown = 0;
			foreach (string line in stack)
				if (line.Trim().Length > 0 && !line.Contains("System.Reflection.") && shown++ < 3) Log.WriteLine("  " + line.Trim());
		}

		// Awake (once) and OnEnable for a behaviour whose object is active.
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.eng_awoken)
			{
				mb.eng_awoken = true;
				if (mb.eng_info.Awake != null) Call(mb, mb.eng_info.Awake);
			}
			if (mb.enabledFlag && !mb.eng_live && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.eng_live = true;
				if (mb.eng_info.OnEnable != null) Call(mb, mb.eng_info.OnEnable);
				if (!mb.eng_started) pendingStarts.Add(mb);
			}
		}
		internal static void Sleep(MonoBehaviour mb)
		{
			if (!mb.eng_live) return;
			mb.eng_live = false;
			if (mb.eng_info.OnDisable != null) Call(mb, mb.eng_info.OnDisable);
		}
		// g and its descendants (with activeOnly, skipping those below an inactive child)
		static void Subtree(GameObject g, List<GameObject> into, bool activeOnly)
		{
			into.Add(g);
			foreach (Transform c in g.transform.children)
				if (!activeOnly || c.gameObject.active) Subtree(c.gameObject, into, activeOnly);
		}
		internal static void Activated(GameObject g)
		{
			var l = new List<GameObject>(); Subtree(g, l, true);
			foreach (GameObject o in l)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour mb) Wake(mb);
		}
		internal static void Deactivated(GameObject g)
		{
			var l = new List<GameObject>(); Subtree(g, l, true);
			foreach (GameObject o in l)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour mb) { Sleep(mb); StopCoroutinesOf(mb); }
		}
		internal static void StopCoroutinesOf(MonoBehaviour mb) { foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true; }

		/// <summary>
		/// Live behaviours get OnDisable here, but never OnDestroy, which Unity sends to the
		/// scripts it destroys.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject g)
			{
				var l = new List<GameObject>(); Subtree(g, l, false);
				foreach (GameObject o in l)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour mb) { Sleep(mb); StopCoroutinesOf(mb); }
				foreach (GameObject o in l)
				{
					o.destroyed = true;
					foreach (Component c in o.components) c.destroyed = true;
				}
				g.transform.parentTr?.children.Remove(g.transform);
			}
			else
			{
				var comp = (Component)obj;
				if (comp is MonoBehaviour mb) { Sleep(mb); StopCoroutinesOf(mb); }
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			}
		}

		// ---- scenes ----
		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentTr == null && !g.dontDestroy) DestroyNow(g);
			Compact();
			pendingLevel = null;
			Application.level = name;
			SceneBuilder?.Invoke(name);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); updaters.Clear(); lateUpdaters.Clear(); fixedUpdaters.Clear(); pendingStarts.Clear();
			colliders.Clear(); colliders2D.Clear(); bodies.Clear(); cameras.Clear();
			invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); touching.Clear();
			lock (posted) posted.Clear();
			pendingLevel = null; QuitRequested = false; buildingAsset = false;
			Application.level = "";
			Time.Reset(); Input.Reset(); LayerMask.Reset(); Resources.Reset();
			PlayerPrefs.Reload();
			PhoneSdk.Reset();
		}

		// ---- one frame ----
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.Advance();

			List<Action> now;
			lock (posted) { now = posted; posted = new List<Action>(); }
			foreach (Action a in now)
				try { a(); } catch (Exception ex) { LogException(ex); }

			RunStarts();
			if (Time.deltaTime > 0f)
			{
				// Unity runs FixedUpdate and physics on a fixed step, zero or more times per
				// frame. Here they run once per frame, only when the frame's scaled deltaTime is
				// above zero, over that deltaTime.
				Each(fixedUpdaters, m => m.FixedUpdate);
				for (int i = 0, n = bodies.Count; i < n; i++)
					if (!bodies[i].destroyed && bodies[i].gameObject.activeInHierarchy) bodies[i].Simulate(Time.deltaTime);
			}
			Each(updaters, m => m.Update);
			for (int i = 0, n = invokes.Count; i < n; i++)
			{
				InvokeEntry e = invokes[i];
				if (e.cancelled || e.owner.destroyed || !Time.Reached(e.due)) continue;
				if (e.rate < 0f) e.cancelled = true;
				else e.due += e.rate > 0f ? e.rate : 0f;
				Call(e.owner, e.method);
			}
			for (int i = 0, n = coroutines.Count; i < n; i++)
			{
				Coroutine co = coroutines[i];
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				if (co.Ready) co.Step();
			}
			Each(lateUpdaters, m => m.LateUpdate);
			// Trigger messages come after LateUpdate here, whereas Unity sends them during the
			// physics step, right after FixedUpdate.
			Triggers();

			for (int i = 0; i < destroyQueue.Count; i++)
				if (Time.Reached(destroyQueue[i].Value)) { Object o = destroyQueue[i].Key; destroyQueue.RemoveAt(i--); DestroyNow(o); }
			Compact();

			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		// Calls a per-frame message on the live, started behaviours that declare it; behaviours added meanwhile wait for the next frame.
		static void Each(List<MonoBehaviour> list, Func<TypeInfo, MethodInfo> message)
		{
			for (int i = 0, n = list.Count; i < n; i++)
			{
				MonoBehaviour mb = list[i];
				if (mb.eng_live && mb.eng_started && !mb.destroyed) Call(mb, message(mb.eng_info));
			}
		}

		static void RunStarts()
		{
			for (int i = 0; i < pendingStarts.Count; i++)
			{
				MonoBehaviour mb = pendingStarts[i];
				if (mb.eng_started || !mb.eng_live || mb.destroyed) continue;
				mb.eng_started = true;
				if (mb.eng_info.Start != null) Call(mb, mb.eng_info.Start);
			}
			pendingStarts.Clear();
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			updaters.RemoveAll(o => o.destroyed); lateUpdaters.RemoveAll(o => o.destroyed); fixedUpdaters.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(o => o.destroyed); colliders2D.RemoveAll(o => o.destroyed); bodies.RemoveAll(o => o.destroyed); cameras.RemoveAll(o => o.destroyed);
			invokes.RemoveAll(e => e.cancelled || e.owner.destroyed);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			destroyQueue.RemoveAll(p => p.Key.destroyed);
		}

		// ---- triggers: world AABB overlaps of enabled colliders on different objects, at least one of them a trigger ----
		struct Shape { public Component c; public Bounds b; public bool trigger; }

		/// <summary>
		/// Unity tests the colliders' real shapes and sends trigger messages only when one of the
		/// pair has a rigidbody. Here any two overlapping world bounding boxes count, with or
		/// without a body.
		/// </summary>
		static void Triggers()
		{
			var shapes = new List<Shape>();
			foreach (Collider c in colliders)
				if (Alive(c)) shapes.Add(new Shape { c = c, b = c.bounds, trigger = c.isTrigger });
			var touchingNow = new HashSet<(Component, Component)>();
			Overlaps(shapes, "OnTriggerEnter", touchingNow);
			shapes.Clear();
			foreach (Collider2D c in colliders2D)
				if (Alive(c))
				{
					Bounds b = c.bounds;
					b.center.z = 0;
					shapes.Add(new Shape { c = c, b = b, trigger = c.isTrigger });
				}
			Overlaps(shapes, "OnTriggerEnter2D", touchingNow);
			foreach (var p in new List<(Component, Component)>(touching))
				if (!touchingNow.Contains(p))
				{
					touching.Remove(p);
					if (p.Item1 is Collider2D && Alive(p.Item1) && Alive(p.Item2)) SendPair(p.Item1, p.Item2, "OnTriggerExit2D");
				}
		}
		static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (c is Collider k ? k.enabled : ((Collider2D)c).enabled);
		// Each trigger against every other shape; a pair of two triggers is taken once. A pair new this frame gets the enter message.
		static void Overlaps(List<Shape> shapes, string enter, HashSet<(Component, Component)> touchingNow)
		{
			for (int i = 0; i < shapes.Count; i++)
			{
				if (!shapes[i].trigger) continue;
				for (int j = 0; j < shapes.Count; j++)
				{
					if (i == j || (j < i && shapes[j].trigger) || shapes[i].c.gameObject == shapes[j].c.gameObject || !Overlap(shapes[i].b, shapes[j].b)) continue;
					var pair = i < j ? (shapes[i].c, shapes[j].c) : (shapes[j].c, shapes[i].c);
					touchingNow.Add(pair);
					if (touching.Add(pair)) SendPair(pair.Item1, pair.Item2, enter);
				}
			}
		}
		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}
		static void SendPair(Component a, Component b, string msg)
		{
			SendTrigger(a.gameObject, msg, b);
			SendTrigger(b.gameObject, msg, a);
		}
		static void SendTrigger(GameObject g, string msg, Component other)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo mi = msg == "OnTriggerEnter" ? mb.eng_info.OnTriggerEnter : msg == "OnTriggerEnter2D" ? mb.eng_info.OnTriggerEnter2D : mb.eng_info.OnTriggerExit2D;
				if (mi != null) Call(mb, mi, Messages.Args(mi, other, true));
			}
		}
	}

	// Copies a GameObject hierarchy (or a component's object) for Object.Instantiate.
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] FieldsOf(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
			var l = new List<FieldInfo>();
			// Unity's Instantiate copies only serialized fields. Here every instance field of the
			// component's own classes is copied, private and non-serialized ones included.
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				l.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			return fieldCache[type] = l.ToArray();
		}

		public static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject srcGo = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			EngineLoop.buildingAsset = true;
			GameObject root;
			try { root = Build(srcGo, null, map); }
			finally { EngineLoop.buildingAsset = false; }
			foreach (var kv in map)
				if (kv.Key is Component sc && !(sc is Transform))
				{
					foreach (FieldInfo f in FieldsOf(sc.GetType())) f.SetValue(kv.Value, Remap(f.GetValue(sc), map));
					if (sc is Behaviour sb) ((Behaviour)kv.Value).enabledFlag = sb.enabledFlag;
				}
			root.objName = srcGo.objName + "(Clone)";
			root.transform.position = pos ?? srcGo.transform.position;
			root.transform.rotation = rot ?? srcGo.transform.rotation;
			foreach (var kv in map) if (kv.Value is GameObject g) { g.inScene = true; EngineLoop.objects.Add(g); }
			if (root.activeInHierarchy) EngineLoop.Activated(root);
			return map[original];
		}
		static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.objName) { tag = src.tag, layer = src.layer };
			g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = g.AddComponentSilently(c.GetType());
			foreach (Transform ch in src.transform.children) Build(ch.gameObject, g.transform, map);
			return g;
		}
		// A reference into the copied hierarchy points at its copy; arrays and lists are copied likewise.
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case Array a:
					{
						var c = (Array)a.Clone();
						for (int i = 0; i < c.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
						return c;
					}
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					{
						var c = (IList)Activator.CreateInstance(v.GetType());
						foreach (object x in l) c.Add(Remap(x, map));
						return c;
					}
				default: return v;
			}
		}
	}

	public static class Time
	{
		// times are summed in double so that n frames of 1/n s make exactly one second
		static double t, rt;
		static float dt, udt;
		static int frames;
		internal static double now => t;
		internal static bool Reached(double due) => t + 1e-6 >= due;
		public static float timeScale { get; set; } = 1f;
		internal static void Advance(float d) { frames++; udt = d; dt = d * timeScale; t += dt; rt += d; }
		internal static void Reset() { t = rt = 0; dt = udt = 0f; frames = 0; timeScale = 1f; }
		public static float deltaTime => dt;
		public static float unscaledDeltaTime => udt;
		public static float time => (float)t;
		/// <summary>
		/// In Unity this follows the real clock; here it is the sum of the unscaled frame lengths
		/// passed to Frame.
		/// </summary>
		public static float realtimeSinceStartup => (float)rt;
		public static int frameCount => frames;
	}

	public static class Application
	{
		internal static string level = "";
		public static string loadedLevelName => level;
		public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string levelName) { EngineLoop.pendingLevel = levelName; return new AsyncOperation(); }
		/// <summary>
		/// Unity closes the player here; this only sets QuitRequested for the host and logs.
		/// </summary>
		public static void Quit() { EngineLoop.QuitRequested = true; Debug.Log("Application.Quit"); }
		public static void CancelQuit() { EngineLoop.QuitRequested = false; }
	}

	public static class Debug
	{
		static string Str(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => EngineLoop.Log.WriteLine(Str(message));
		public static void LogError(object message) => EngineLoop.Log.WriteLine("Error: " + Str(message));
		/// <summary>
		/// Draws nothing; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
