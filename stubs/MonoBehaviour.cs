// Stands in for the Unity engine (part: Behaviour, MonoBehaviour, Invoke, coroutines, yield instructions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled
		{
			get => enabledFlag;
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour mb && !destroyed)
				{
					if (value) EngineLoop.Wake(mb); else EngineLoop.Sleep(mb);
				}
			}
		}
		public bool isActiveAndEnabled => enabledFlag && !destroyed && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool eng_awoken, eng_started, eng_live;
		internal EngineLoop.TypeInfo eng_info;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => AddInvoke(methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => AddInvoke(methodName, time, repeatRate);
		void AddInvoke(string methodName, float time, float rate)
		{
			MethodInfo mi = Messages.Find(GetType(), methodName);
			if (mi == null || mi.GetParameters().Length != 0)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			EngineLoop.invokes.Add(new EngineLoop.InvokeEntry { owner = this, method = mi, name = methodName, due = Time.now + time, rate = rate });
		}
		public void CancelInvoke() { foreach (var e in EngineLoop.invokes) if (e.owner == (object)this) e.cancelled = true; }
		public void CancelInvoke(string methodName) { foreach (var e in EngineLoop.invokes) if (e.owner == (object)this && e.name == methodName) e.cancelled = true; }
		public bool IsInvoking() { foreach (var e in EngineLoop.invokes) if (e.owner == (object)this && !e.cancelled) return true; return false; }
		public bool IsInvoking(string methodName) { foreach (var e in EngineLoop.invokes) if (e.owner == (object)this && !e.cancelled && e.name == methodName) return true; return false; }

		public Coroutine StartCoroutine(IEnumerator routine) => StartRoutine(routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null, false);
		public Coroutine StartCoroutine(string methodName, object value) => StartCoroutine(methodName, value, true);
		Coroutine StartCoroutine(string methodName, object value, bool hasArg)
		{
			MethodInfo mi = Messages.Find(GetType(), methodName);
			if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!CanStart()) return null;
			IEnumerator e;
			try { e = (IEnumerator)mi.Invoke(this, BindingFlags.DoNotWrapExceptions, null, Messages.Args(mi, value, hasArg), null); }
			catch (Exception ex) { EngineLoop.LogException(ex); return null; }
			return StartRoutine(e, methodName);
		}
		bool CanStart()
		{
			if (destroyed || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return false;
			}
			return true;
		}
		internal Coroutine StartRoutine(IEnumerator routine, string methodName)
		{
			if (routine == null || (methodName == null && !CanStart())) return null;
			var co = new Coroutine { owner = this, routine = routine, methodName = methodName };
			EngineLoop.coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in EngineLoop.coroutines) if (c.owner == (object)this && c.methodName == methodName) c.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in EngineLoop.coroutines) if (c.owner == (object)this && c.routine == routine) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in EngineLoop.coroutines) if (c.owner == (object)this) c.Stop(); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}


	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool isDone => done;
		public float progress => done ? 1f : 0f;
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime = double.NegativeInfinity;
		internal Coroutine waitFor;
		internal AsyncOperation waitOp;
		internal Coroutine child;

		internal void Stop() { done = true; child?.Stop(); }

		internal bool Ready =>
			Time.frameCount >= resumeFrame && Time.Reached(resumeTime)
			&& (waitFor == null || waitFor.done) && (waitOp == null || waitOp.done);

		// Runs the routine to its next yield and records what it waits for.
		internal void Step()
		{
			if (done) return;
			waitFor = null; waitOp = null; resumeTime = double.NegativeInfinity;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception ex) { EngineLoop.LogException(ex); more = false; }
			if (!more || done) { done = true; return; }
			object y = routine.Current;
			resumeFrame = Time.frameCount + 1;
			if (y is WaitForSeconds w) resumeTime = Time.now + w.seconds;
			else if (y is Coroutine c) waitFor = c;
			else if (y is AsyncOperation op) waitOp = op;
			else if (y is IEnumerator e) { child = owner.StartRoutine(e, null); waitFor = child; }
		}
	}
}
