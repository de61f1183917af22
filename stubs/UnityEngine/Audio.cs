// Stand-in for the Unity engine's audio (UnityEngine): clips, sources and the listener as plain data holders;
// nothing is heard. A source is playing from Play on.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		[System.NonSerialized]
		bool _playing;

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public float time;

		public bool isPlaying { get { return _playing; } }

		public void Play()
		{
			_playing = true;
			time = 0f;
		}
	}

	public sealed class AudioListener : Behaviour
	{
	}
}
