// Stands in for the Unity engine (part: Behaviour, MonoBehaviour, Invoke, coroutines, WaitForSeconds).
using System;
using System.Collections;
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
		Coroutine StartRoutine(IEnumerator routine, string methodName)
		{
			if (routine == null || (methodName == null && !CanStart())) return null;
			var co = new Coroutine { owner = this, routine = routine, methodName = methodName };
			EngineLoop.coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine c in EngineLoop.coroutines) if (c.owner == (object)this && c.methodName == methodName) c.done = true; }
		public void StopAllCoroutines() => EngineLoop.StopCoroutinesOf(this);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// What Application.LoadLevelAsync returns; the scripts never read it.
	public sealed class AsyncOperation { }

	// A running coroutine: it resumes on a later frame (yield null or a number), or once its WaitForSeconds are over.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		int resumeFrame;
		double resumeTime;

		internal bool Ready => Time.frameCount >= resumeFrame && Time.Reached(resumeTime);

		// Runs the routine to its next yield and records what it waits for.
		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception ex) { EngineLoop.LogException(ex); more = false; }
			if (!more || done) { done = true; return; }
			resumeFrame = Time.frameCount + 1;
			// Any yielded value other than WaitForSeconds, a yielded Coroutine included, resumes
			// the routine one frame later in this stub, whereas Unity holds a routine that yields
			// a Coroutine until that Coroutine has finished.
			resumeTime = routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
		}
	}
}
