// Stand-in for the EZ GUI library's animation classes (EZAnimation, AnimateScale, FadeText, PunchPosition and the
// EZAnimator that runs them): each animation moves its subject from the start to the end value over its duration
// in unscaled time (as the library's animator does, so they also run while the game is paused), then calls its
// completion delegate. Nothing is drawn; the values (scale, colour, position) are set on the objects.
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
	public enum ANIM_MODE
	{
		FromTo
	}

	public delegate float Interpolator(float time, float start, float delta, float duration);

	public delegate void CompletionDelegate(EZAnimation anim);

	protected ANIM_MODE m_mode;
	protected Interpolator interpolator;
	protected float duration;
	protected float delay;
	protected float timeElapsed;
	protected bool started;
	protected CompletionDelegate startDelegate;
	protected CompletionDelegate completedDelegate;

	public static float cubicOut(float time, float start, float delta, float duration)
	{
		time = time / duration - 1f;
		return delta * (time * time * time + 1f) + start;
	}

	public abstract object GetSubject();

	// False once the subject is gone (destroyed).
	protected abstract bool SubjectAlive();

	// Sets the subject to the value at this progress (0 = start, 1 = end; the interpolator may overshoot).
	protected abstract void Apply(float progress);

	protected void Begin(ANIM_MODE mode, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		m_mode = mode;
		interpolator = interp;
		duration = dur;
		this.delay = delay;
		startDelegate = startDel;
		completedDelegate = del;
		if (delay <= 0f)
			StartNow();
		EZAnimator.instance.Add(this);
	}

	void StartNow()
	{
		started = true;
		Apply(0f);
		if (startDelegate != null)
			startDelegate(this);
	}

	// Advances the animation; true once it has ended (end value set, completion delegate called).
	internal bool Step(float deltaTime)
	{
		if (!SubjectAlive())
			return true;
		if (!started)
		{
			delay -= deltaTime;
			if (delay > 0f)
				return false;
			deltaTime = -delay;
			StartNow();
		}
		timeElapsed += deltaTime;
		if (timeElapsed < duration)
		{
			Apply(interpolator != null ? interpolator(timeElapsed, 0f, 1f, duration) : timeElapsed / duration);
			return false;
		}
		Apply(1f);
		if (completedDelegate != null)
			completedDelegate(this);
		return true;
	}
}

public class AnimateScale : EZAnimation
{
	protected GameObject subject;
	protected Vector3 start;
	protected Vector3 end;

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		AnimateScale anim = new AnimateScale();
		anim.subject = sub;
		anim.start = begin;
		anim.end = dest;
		anim.Begin(mode, interp, dur, delay, startDel, del);
		return anim;
	}

	public override object GetSubject()
	{
		return subject;
	}

	protected override bool SubjectAlive()
	{
		return subject != null;
	}

	protected override void Apply(float progress)
	{
		subject.transform.localScale = start + (end - start) * progress;
	}
}

public class FadeText : EZAnimation
{
	protected SpriteText subject;
	protected Color start;
	protected Color end;

	public static FadeText Do(SpriteText text, ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float dur, float delay = 0f, CompletionDelegate startDel = null, CompletionDelegate del = null)
	{
		FadeText anim = new FadeText();
		anim.subject = text;
		anim.start = begin;
		anim.end = dest;
		anim.Begin(mode, interp, dur, delay, startDel, del);
		return anim;
	}

	public override object GetSubject()
	{
		return subject;
	}

	protected override bool SubjectAlive()
	{
		return subject != null;
	}

	protected override void Apply(float progress)
	{
		subject.SetColor(start + (end - start) * progress);
	}
}

// Shakes the subject's local position around where it was by a decaying swing of the given size, ending where it
// started.
public class PunchPosition : EZAnimation
{
	protected GameObject subject;
	protected Vector3 start;
	protected Vector3 magnitude;

	public static PunchPosition Do(GameObject sub, Vector3 dest, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		PunchPosition anim = new PunchPosition();
		anim.subject = sub;
		anim.start = sub.transform.localPosition;
		anim.magnitude = dest;
		anim.Begin(ANIM_MODE.FromTo, null, dur, delay, startDel, del);
		return anim;
	}

	public override object GetSubject()
	{
		return subject;
	}

	protected override bool SubjectAlive()
	{
		return subject != null;
	}

	protected override void Apply(float progress)
	{
		subject.transform.localPosition = start + magnitude * Punch(progress);
	}

	// The library's punch curve: a swing that dies out, 0 at both ends.
	static float Punch(float value)
	{
		if (value <= 0f || value >= 1f)
			return 0f;
		const float period = 0.3f;
		return Mathf.Pow(2f, -10f * value) * Mathf.Sin(value * (2f * Mathf.PI) / period);
	}
}

public class EZAnimator : MonoBehaviour
{
	static EZAnimator s_instance;

	readonly List<EZAnimation> _animations = new List<EZAnimation>();

	// The running animator, made on first use.
	public static EZAnimator instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("EZAnimator");
				s_instance = go.AddComponent<EZAnimator>();
			}
			return s_instance;
		}
	}

	internal void Add(EZAnimation anim)
	{
		_animations.Add(anim);
	}

	// Stops the animations running on that object where they are; their completion delegates are not called.
	public void Stop(GameObject obj)
	{
		_animations.RemoveAll(a => (object)a.GetSubject() == (object)obj);
	}

	void Update()
	{
		float dt = Time.unscaledDeltaTime;
		EZAnimation[] running = _animations.ToArray();
		foreach (EZAnimation anim in running)
		{
			if (!_animations.Contains(anim))
				continue;
			bool ended;
			try
			{
				ended = anim.Step(dt);
			}
			catch (System.Exception e)
			{
				Debug.LogException(e);
				ended = true;
			}
			if (ended)
				_animations.Remove(anim);
		}
	}
}
