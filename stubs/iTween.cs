// Stands in for the iTween animation plug-in (global namespace). Each tween is an iTween component added to its target
// and driven by its own Update on the player loop: it starts after "delay" and reaches its target after delay + "time".
// Hash keys are case-insensitive; numbers may be int, float or double.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each tween is a component that drives its target from its own Update, but this stub does less
/// than the iTween plug-in in several places. Only the Sine, Expo, Back and Bounce curves are
/// eased, so Quad, Cubic, Quart, Quint, Circ, Elastic and the other types run linear. The keys
/// "speed", "oncompleteparams", "onstart" and "includechildren" are never read. As a result, a
/// tween lasts 1 s unless "time" is given, completion messages carry null, and colour tweens always
/// reach the children.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce,
		easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
		elastic, easeInElastic, easeOutElastic, easeInOutElastic, punch
	}

	public enum LoopType { none, loop, pingPong }

	// ---------- public API ----------

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// An odd count drops the last argument silently here, where iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, "rotateTo");
	public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, args, "rotateAdd");
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, "rotateBy");
	public static void AudioTo(GameObject target, Hashtable args) => Launch(target, args, "audio");
	public static void PunchScale(GameObject target, Hashtable args) => Launch(target, args, "punchScale");
	public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, args, "shakePosition");
	public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, args, "shakeRotation");
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, "value");
	public static void FadeTo(GameObject target, Hashtable args) => ColorTo(target, args);

	// Colour tweens run on the target and, each with its own tween, on every child below it.
	public static void ColorTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "color");
		foreach (Transform child in target.transform)
			ColorTo(child.gameObject, AsChild(args));
	}

	// From variants: the given value is set at once, then the object tweens back to what it had.
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		List<Paint> paints = Paints(target);
		if (paints.Count > 0)
		{
			Color now = paints[0].get();
			foreach (Paint p in paints)
				p.set(ColorArg(args, p.get()));
			Hashtable back = Copy(args);
			back["a"] = now.a;
			back.Remove("alpha");
			Launch(target, back, "color");
		}
		foreach (Transform child in target.transform)
			FadeFrom(child.gameObject, AsChild(args));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Transform tr = target.transform;
		bool local = Bool(args, "islocal");
		Vector3 now = local ? tr.localPosition : tr.position;
		SetPosition(tr, local, Vec(args, now));
		args = Copy(args);
		args["x"] = now.x; args["y"] = now.y; args["z"] = now.z;
		Launch(target, args, "move");
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Transform tr = target.transform;
		Vector3 now = tr.localScale;
		tr.localScale = Scale(args, now);
		args = Copy(args);
		args.Remove("x"); args.Remove("y"); args.Remove("z");
		args["scale"] = now;
		Launch(target, args, "scale");
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			t.Kill();
	}

	// ---------- one tween ----------

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	EaseType ease;
	LoopType loopType;
	bool ignoreTimeScale, started, stopped, reverse;
	Action<float> apply;	// sets the target's state for a progress p (eased, except punch and shake)

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = Copy(args);
		t.delay = t.args.ContainsKey("delay") ? F(t.args, "delay") : 0f;
		t.time = t.args.ContainsKey("time") ? F(t.args, "time") : 1f;
		t.ignoreTimeScale = Bool(t.args, "ignoretimescale");
		object e = t.args["easetype"];
		t.ease = e is EaseType et ? et : e == null ? EaseType.easeOutExpo : Enum.TryParse(e.ToString(), true, out et) ? et : EaseType.linear;
		// A loop type given as a string is ignored here and the tween does not loop, while iTween
		// parses such strings.
		t.loopType = t.args["looptype"] is LoopType lt ? lt : LoopType.none;
	}

	void Update()
	{
		if (stopped)
			return;
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay)
				return;
			elapsed -= delay;
			Begin();
		}
		float p = time > 0f ? Math.Min(1f, elapsed / time) : 1f;
		float q = reverse ? 1f - p : p;
		apply(kind == "punchScale" || kind.StartsWith("shake") ? q : Ease(ease, q));
		if (p < 1f)
			return;
		if (loopType == LoopType.none)
			Kill();
		else
		{
			elapsed = time > 0f ? elapsed - time : 0f;
			if (loopType == LoopType.pingPong)
				reverse = !reverse;
		}
		CallBack("oncomplete", null);
	}

	void Kill()
	{
		stopped = true;
		Destroy(this);
	}

	// Called when the delay is over: takes the start values and replaces a running tween of the same kind.
	void Begin()
	{
		started = true;
		if (kind != "value")
			foreach (iTween other in gameObject.GetComponents<iTween>())
				if (other != this && other.started && !other.stopped && other.kind == kind)
					other.Kill();

		Transform tr = transform;
		bool local = Bool(args, "islocal");
		switch (kind)
		{
		case "move":
			{
				Vector3 s = local ? tr.localPosition : tr.position;
				// Only a Vector3[] path is read here, though iTween's MoveTo also takes a
				// Transform[] under "path".
				if (args["path"] is Vector3[] path)
				{
					var pts = new List<Vector3>(path);
					if (pts.Count == 0 || pts[0] != s)
						pts.Insert(0, s);
					apply = p => SetPosition(tr, local, PathPoint(pts, p));
				}
				else
				{
					Vector3 e = Vec(args, s);
					apply = p => SetPosition(tr, local, s + (e - s) * p);
				}
				break;
			}
		case "scale":
			{
				Vector3 s = tr.localScale, e = Scale(args, s);
				apply = p => tr.localScale = s + (e - s) * p;
				break;
			}
		case "rotateTo":
			{
				Vector3 s = local ? tr.localEulerAngles : tr.eulerAngles, e = Vec(args, s);
				e = new Vector3(s.x + DeltaAngle(s.x, e.x), s.y + DeltaAngle(s.y, e.y), s.z + DeltaAngle(s.z, e.z));
				apply = p => SetEuler(tr, local, s + (e - s) * p);
				break;
			}
		case "rotateAdd":
		case "rotateBy":
			{
				// Added in the object's own space, as iTween's default Space.Self; RotateBy counts full turns.
				Vector3 s = tr.localEulerAngles, by = Vec(args, Vector3.zero) * (kind == "rotateBy" ? 360f : 1f);
				apply = p => tr.localEulerAngles = s + by * p;
				break;
			}
		case "color":
			{
				var parts = new List<Action<float>>();
				foreach (Paint paint in Paints(gameObject))
				{
					Color s = paint.get(), e = ColorArg(args, s);
					parts.Add(p => paint.set(new Color(s.r + (e.r - s.r) * p, s.g + (e.g - s.g) * p, s.b + (e.b - s.b) * p, s.a + (e.a - s.a) * p)));
				}
				apply = p => parts.ForEach(a => a(p));
				break;
			}
		case "audio":
			{
				AudioSource src = GetComponent<AudioSource>();
				if (src == null)
				{
					Debug.LogError("iTween Error: AudioTo requires an AudioSource.");
					apply = p => { };
					break;
				}
				// Only volume is tweened; the "pitch" key that iTween's AudioTo also accepts is
				// ignored here.
				float v0 = src.volume, v1 = args.ContainsKey("volume") ? F(args, "volume") : v0;
				apply = p => src.volume = v0 + (v1 - v0) * p;
				break;
			}
		case "punchScale":
			{
				Vector3 s = tr.localScale, amount = Vec(args, Vector3.zero);
				apply = p => tr.localScale = s + amount * Punch(p);
				break;
			}
		case "shakePosition":
			{
				Vector3 s = local ? tr.localPosition : tr.position, amount = Vec(args, Vector3.zero);
				apply = p => SetPosition(tr, local, p >= 1f ? s : s + Jitter(amount * (1f - p)));
				break;
			}
		case "shakeRotation":
			{
				Vector3 s = tr.eulerAngles, amount = Vec(args, Vector3.zero);
				apply = p => tr.eulerAngles = p >= 1f ? s : s + Jitter(amount * (1f - p));
				break;
			}
		case "value":
			{
				float from = F(args, "from"), to = F(args, "to");
				apply = p => CallBack("onupdate", from + (to - from) * p);
				break;
			}
		}
	}

	// Calls the method named by args[key] on args[key + "target"] (or this object), as iTween does with SendMessage.
	void CallBack(string key, object value)
	{
		if (!(args[key] is string method) || args.ContainsKey("ischild"))
			return;
		GameObject receiver = args[key + "target"] as GameObject;
		(receiver != null ? receiver : gameObject).SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	// ---------- helpers ----------

	class Paint
	{
		public Func<Color> get;
		public Action<Color> set;
	}

	// The colour-bearing components of one object.
	static List<Paint> Paints(GameObject go)
	{
		var list = new List<Paint>();
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is SpriteRenderer sr)
				list.Add(new Paint { get = () => sr.color, set = v => sr.color = v });
			else if (c is Renderer r)
				list.Add(new Paint { get = () => r.material.color, set = v => r.material.color = v });
			else if (c is TextMesh tm)
				list.Add(new Paint { get = () => tm.color, set = v => tm.color = v });
			else if (c is Graphic g)
				list.Add(new Paint { get = () => g.color, set = v => g.color = v });
		}
		return list;
	}

	static Hashtable Copy(Hashtable args) => new Hashtable(args, StringComparer.OrdinalIgnoreCase);

	static Hashtable AsChild(Hashtable args)
	{
		Hashtable h = Copy(args);
		h["ischild"] = true;
		return h;
	}

	static float F(Hashtable args, string key) => Convert.ToSingle(args[key]);

	static bool Bool(Hashtable args, string key) => args[key] is bool b && b;

	// v with any of "x", "y", "z" given replacing that axis.
	static Vector3 Vec(Hashtable args, Vector3 v)
	{
		if (args.ContainsKey("x")) v.x = F(args, "x");
		if (args.ContainsKey("y")) v.y = F(args, "y");
		if (args.ContainsKey("z")) v.z = F(args, "z");
		return v;
	}

	// The vector under "scale", or v, then any of "x", "y", "z".
	static Vector3 Scale(Hashtable args, Vector3 v) => Vec(args, args["scale"] is Vector3 s ? s : v);

	static Color ColorArg(Hashtable args, Color c)
	{
		// Only alpha is read here, so iTween's "color", "r", "g" and "b" keys leave the colour
		// unchanged.
		if (args.ContainsKey("a")) c.a = F(args, "a");
		if (args.ContainsKey("alpha")) c.a = F(args, "alpha");
		return c;
	}

	static void SetPosition(Transform tr, bool local, Vector3 v)
	{
		if (local) tr.localPosition = v;
		else tr.position = v;
	}

	static void SetEuler(Transform tr, bool local, Vector3 v)
	{
		if (local) tr.localEulerAngles = v;
		else tr.eulerAngles = v;
	}

	// A point along the nodes, segment by segment, each segment taking an equal share of the progress.
	static Vector3 PathPoint(List<Vector3> pts, float p)
	{
		// Nodes are joined by straight lines here, where iTween moves along a smoothed curve
		// through them.
		int n = pts.Count - 1;
		if (n <= 0)
			return pts[0];
		float f = p * n;
		int i = Math.Max(0, Math.Min((int)Math.Floor(f), n - 1));
		return pts[i] + (pts[i + 1] - pts[i]) * (f - i);
	}

	static float DeltaAngle(float from, float to) => ((to - from) % 360f + 540f) % 360f - 180f;

	static Vector3 Jitter(Vector3 a) => new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z));

	// iTween's punch curve: a decaying wave, 0 at both ends.
	static float Punch(float p)
	{
		if (p <= 0f || p >= 1f)
			return 0f;
		return MathF.Pow(2f, -10f * p) * MathF.Sin(p * 2f * MathF.PI / 0.3f);
	}

	// easeIn/easeOut/easeInOut built from each curve's "in" form, for the curves the scripts use; any other ease type runs linear.
	static float Ease(EaseType type, float p)
	{
		string name = type.ToString();
		string mode = name.StartsWith("easeInOut") ? "InOut" : name.StartsWith("easeIn") ? "In" : name.StartsWith("easeOut") ? "Out" : null;
		if (mode == null)
			return p;
		string curve = name.Substring(4 + mode.Length);
		if (mode == "InOut")
			return p < 0.5f ? In(curve, 2f * p) / 2f : 1f - In(curve, 2f - 2f * p) / 2f;
		return mode == "In" ? In(curve, p) : 1f - In(curve, 1f - p);
	}

	static float In(string curve, float p)
	{
		switch (curve)
		{
		case "Sine": return 1f - MathF.Cos(p * MathF.PI / 2f);
		case "Expo": return p <= 0f ? 0f : MathF.Pow(2f, 10f * (p - 1f));
		case "Back": return p * p * (2.70158f * p - 1.70158f);
		case "Bounce": return 1f - OutBounce(1f - p);
		default: return p;
		}
	}

	static float OutBounce(float p)
	{
		if (p < 1f / 2.75f) return 7.5625f * p * p;
		if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
		if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
		p -= 2.625f / 2.75f;
		return 7.5625f * p * p + 0.984375f;
	}
}
