// Stand-in for the Unity engine's particles (UnityEngine): legacy ParticleEmitter/ParticleAnimator/
// ParticleRenderer and the newer ParticleSystem as plain data holders; nothing is simulated or drawn.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		[SerializeField]
		bool _enabled = true;

		public bool emit = true;
		public float minSize = 0.1f;
		public float maxSize = 0.1f;

		public bool enabled
		{
			set { _enabled = value; }
		}

		public void Emit()
		{
		}

		public void ClearParticles()
		{
		}
	}

	public class ParticleAnimator : Component
	{
	}

	public class ParticleRenderer : Renderer
	{
	}

	// Playing from Play until Stop; Play, Stop and Clear reach the child systems unless told otherwise.
	public class ParticleSystem : Component
	{
		[System.NonSerialized]
		bool _playing;

		public float duration = 5f;
		public float startSize = 1f;
		public bool enableEmission = true;

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
				p._playing = true;
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
				p._playing = false;
		}

		public void Clear()
		{
			Clear(true);
		}

		public void Clear(bool withChildren)
		{
		}

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}
	}
}
