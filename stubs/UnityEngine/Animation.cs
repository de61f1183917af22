// Stand-in for the Unity engine's legacy Animation (UnityEngine): clips and states by name, no skinning. A state's
// time advances by deltaTime x speed while it plays, Play/CrossFade give it weight 1, clip events are sent by
// name when their time passes; Once stops at the end, Loop and PingPong go on, ClampForever holds. A clip asked for
// by a name that does not exist is made on demand (1 s long).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Motion : Object
	{
	}

	public class AnimationClip : Motion
	{
		public const float DefaultLength = 1f;

		// Clips made by the host or the scripts (not the on-demand ones): an Animation without a clip of some name
		// takes the last of these with that name, as the clip assets of a prefab are shared.
		static readonly List<AnimationClip> _shared = new List<AnimationClip>();

		internal readonly List<AnimationEvent> _events = new List<AnimationEvent>();
		float _length = DefaultLength;

		public AnimationClip()
		{
			_shared.Add(this);
		}

		internal AnimationClip(string name, float length, bool shared)
		{
			this.name = name;
			_length = length > 0f ? length : DefaultLength;
			if (shared)
				_shared.Add(this);
		}

		internal static AnimationClip FindShared(string name)
		{
			for (int i = _shared.Count - 1; i >= 0; i--)
			{
				if (_shared[i].name == name)
					return _shared[i];
			}
			return null;
		}

		public float length { get { return _length; } }
		public WrapMode wrapMode { get; set; }

		public void AddEvent(AnimationEvent evt)
		{
			_events.Add(evt);
		}

		internal override Object CloneAsset()
		{
			AnimationClip copy = new AnimationClip(name, _length, false);
			copy.wrapMode = wrapMode;
			copy._events.AddRange(_events);
			return copy;
		}
	}

	public sealed class AnimationEvent
	{
		public string functionName = "";
		public string stringParameter = "";
		public float floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
		public float time;
		public SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;
	}

	public class TrackedReference
	{
	}

	public sealed class AnimationState : TrackedReference
	{
		internal Animation _owner;
		internal AnimationClip _clip;
		internal bool _playing;
		internal float _fadeSpeed;
		internal bool _stopWhenFaded;

		public string name { get; set; }
		public float length { get { return _clip.length; } }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }

		public void AddMixingTransform(Transform mix, bool recursive)
		{
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[NonSerialized]
		List<AnimationState> _states = new List<AnimationState>();

		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		public AnimationState this[string name]
		{
			get { return GetState(name); }
		}

		AnimationState FindState(string name)
		{
			foreach (AnimationState s in _states)
			{
				if (s.name == name)
					return s;
			}
			return null;
		}

		// The state of that name; without one, a state for the default clip or a shared clip of that name, else
		// for a new default-length clip.
		internal AnimationState GetState(string name)
		{
			if (name == null)
				return null;
			AnimationState s = FindState(name);
			if (s == null)
			{
				AnimationClip c = (object)clip != null && clip.name == name ? clip : AnimationClip.FindShared(name);
				s = AddState(c ?? new AnimationClip(name, AnimationClip.DefaultLength, false), name);
			}
			return s;
		}

		AnimationState AddState(AnimationClip c, string name)
		{
			AnimationState s = new AnimationState();
			s._owner = this;
			s._clip = c;
			s.name = name;
			s.wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			_states.Add(s);
			return s;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = FindState(newName);
			if (s != null)
				_states.Remove(s);
			AddState(clip, newName);
		}

		public int GetClipCount()
		{
			return _states.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return _states.ToArray().GetEnumerator();
		}

		public bool Play()
		{
			return (object)clip != null && Play(clip.name, PlayMode.StopSameLayer);
		}

		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState target = GetState(animation);
			if (target == null)
				return false;
			foreach (AnimationState s in _states)
			{
				if (s != target && (mode == PlayMode.StopAll || s.layer == target.layer))
					StopState(s);
			}
			StartState(target);
			target._fadeSpeed = 0f;
			return true;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			CrossFade(animation, fadeLength, PlayMode.StopSameLayer);
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			AnimationState target = GetState(animation);
			if (target == null)
				return;
			foreach (AnimationState s in _states)
			{
				if (s != target && s._playing && (mode == PlayMode.StopAll || s.layer == target.layer))
					FadeOut(s, fadeLength);
			}
			StartState(target);
			target._fadeSpeed = 0f;
		}

		public void Stop()
		{
			foreach (AnimationState s in _states)
				StopState(s);
		}

		static void StartState(AnimationState s)
		{
			if (!s._playing)
			{
				s._playing = true;
				s.time = 0f;
			}
			s.weight = 1f;
			s._stopWhenFaded = false;
		}

		static void StopState(AnimationState s)
		{
			s._playing = false;
			s.time = 0f;
			s.weight = 0f;
			s._fadeSpeed = 0f;
		}

		static void FadeOut(AnimationState s, float fadeLength)
		{
			if (fadeLength <= 0f)
			{
				StopState(s);
				return;
			}
			s._fadeSpeed = -s.weight / fadeLength;
			s._stopWhenFaded = true;
		}

		// One frame: moves the playing states on, sends the clip events passed, applies the wrap modes.
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in _states.ToArray())
			{
				if (!s._playing)
					continue;
				if (s._fadeSpeed != 0f)
				{
					s.weight += s._fadeSpeed * deltaTime;
					if (s.weight <= 0f && s._stopWhenFaded)
					{
						StopState(s);
						continue;
					}
				}
				float from = s.time;
				float to = from + deltaTime * s.speed;
				s.time = to;
				float length = s.length;
				SendEvents(s, from, to, length);
				if (_destroyed || !s._playing)
					continue;
				WrapMode mode = s.wrapMode;
				if ((mode == WrapMode.Once || mode == WrapMode.Default) && (to >= length || to < 0f))
					StopState(s);
			}
		}

		void SendEvents(AnimationState s, float from, float to, float length)
		{
			if (s._clip._events.Count == 0 || to <= from)
				return;
			bool wraps = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong;
			foreach (AnimationEvent evt in s._clip._events.ToArray())
			{
				float t = evt.time;
				bool passed;
				if (wraps && length > 0f)
				{
					float cycles = (float)Math.Floor(from / length);
					float first = cycles * length + t;
					passed = (first > from && first <= to) || (first + length > from && first + length <= to);
				}
				else
					passed = (t > from || (from == 0f && t == 0f)) && t <= to;
				if (!passed)
					continue;
				Messages.SendAnimationEvent(_gameObject, evt);
				if (_destroyed)
					return;
			}
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			_states = new List<AnimationState>();
			foreach (AnimationState s in ((Animation)source)._states)
			{
				AnimationState copy = AddState(s._clip, s.name);
				copy.speed = s.speed;
				copy.layer = s.layer;
				copy.wrapMode = s.wrapMode;
			}
		}

	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate,
		BasedOnRenderers
	}
}
