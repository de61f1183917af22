// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions (UnityEngine). The engine
// calls the scripts' Awake/OnEnable/Start/Update/... by name (see Engine); coroutines are stepped by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized]
		internal bool _awoken;
		[NonSerialized]
		internal bool _started;
		// True between the OnEnable and OnDisable calls the engine made.
		[NonSerialized]
		internal bool _enabledState;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName, value);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
				return null;
			}
			// As in Unity, the argument count must match: a method without parameters is not started with a value.
			ParameterInfo[] ps = m.GetParameters();
			if ((value != null) != (ps.Length == 1))
			{
				Debug.LogError("Failed to call function " + methodName + " of class " + GetType().Name + ": it takes " + ps.Length + " parameter(s)");
				return null;
			}
			object result;
			try
			{
				result = m.Invoke(this, ps.Length == 0 ? null : new object[] { Messages.Convert(value, ps[0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine == null)
				return null;
			return Coroutines.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Coroutines.Stop(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Coroutines.StopAll(this);
		}

	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal string _methodName;
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal bool _done;
		// What the routine waits for: null (next frame), a time, the end of the frame, a Coroutine or an AsyncOperation.
		internal object _waitFor;
		internal float _resumeTime;
		internal int _readyFrame;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool _isDone;

		public bool isDone { get { return _isDone; } }
		public float progress { get { return _isDone ? 1f : 0f; } }
	}

	// Runs the coroutines of all behaviours; called by MonoBehaviour and Engine.Step.
	internal static class Coroutines
	{
		static readonly List<Coroutine> _all = new List<Coroutine>();
		static bool _inEndOfFrame;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c._owner = owner;
			c._methodName = methodName;
			c._stack.Push(routine);
			_all.Add(c);
			Advance(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in _all)
			{
				if (c._owner == owner && c._methodName == methodName)
					c._done = true;
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in _all)
			{
				if ((object)c._owner == owner)
					c._done = true;
			}
		}

		// Steps every coroutine that is ready: endOfFrame selects those waiting on WaitForEndOfFrame.
		internal static void Run(bool endOfFrame)
		{
			_inEndOfFrame = endOfFrame;
			foreach (Coroutine c in _all.ToArray())
			{
				if (c._done || (object)c._owner == null || c._owner._destroyed)
				{
					c._done = true;
					continue;
				}
				if (IsReady(c, endOfFrame))
					Advance(c);
			}
			_all.RemoveAll(c => c._done);
			_inEndOfFrame = false;
		}

		static bool IsReady(Coroutine c, bool endOfFrame)
		{
			object w = c._waitFor;
			if (w is WaitForEndOfFrame)
				return endOfFrame && Time.frameCount >= c._readyFrame;
			if (endOfFrame)
				return false;
			if (Time.frameCount < c._readyFrame)
				return false;
			if (w is WaitForSeconds)
				return Time.time >= c._resumeTime;
			if (w is Coroutine inner)
				return inner._done;
			if (w is AsyncOperation op)
				return op._isDone;
			return true;
		}

		// Runs the routine up to its next yield (entering nested routines) and records what it waits for.
		static void Advance(Coroutine c)
		{
			while (!c._done)
			{
				IEnumerator top = c._stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c._done = true;
					return;
				}
				if (c._done)
					return;
				if (!moved)
				{
					c._stack.Pop();
					if (c._stack.Count == 0)
					{
						c._done = true;
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					c._stack.Push(nested);
					continue;
				}
				c._waitFor = y;
				c._readyFrame = Time.frameCount + 1;
				if (y is WaitForSeconds wait)
					c._resumeTime = Time.time + wait._seconds;
				else if (y is WaitForEndOfFrame)
					c._readyFrame = _inEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
				return;
			}
		}
	}
}
