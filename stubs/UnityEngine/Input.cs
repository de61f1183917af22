// Stand-in for the Unity engine's Input (UnityEngine): touches and keys fed by the host
// (Engine.Touch / PressKey), each valid for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		static readonly List<Touch> _queuedTouches = new List<Touch>();
		static readonly List<KeyCode> _queuedKeys = new List<KeyCode>();
		static readonly List<Touch> _touches = new List<Touch>();
		static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

		public static IMECompositionMode imeCompositionMode { get; set; }

		public static int touchCount { get { return _touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return _touches[index];
		}

		public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }

		internal static void QueueTouch(Vector2 position, TouchPhase phase, int fingerId)
		{
			Touch t = new Touch();
			t.fingerId = fingerId;
			t.position = position;
			t.phase = phase;
			_queuedTouches.Add(t);
		}

		internal static void QueueKey(KeyCode key)
		{
			_queuedKeys.Add(key);
		}

		internal static void BeginFrame()
		{
			_touches.Clear();
			foreach (Touch t in _queuedTouches)
			{
				Touch frameTouch = t;
				frameTouch.deltaTime = Time.deltaTime;
				_touches.Add(frameTouch);
			}
			_queuedTouches.Clear();
			_keysDown.Clear();
			_keysDown.UnionWith(_queuedKeys);
			_queuedKeys.Clear();
		}

		internal static void EndFrame()
		{
			_touches.Clear();
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum IMECompositionMode
	{
		Auto,
		On,
		Off
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		A = 97,
		D = 100,
		S = 115,
		W = 119,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324
	}
}
