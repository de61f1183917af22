// Stand-in for the Unity engine's Time (UnityEngine): the clocks, advanced by the host's frame step (Engine.Step).
namespace UnityEngine
{
	public sealed class Time
	{
		static float _time;
		static float _deltaTime;
		static float _unscaledDeltaTime;
		static float _levelLoadTime;
		static int _frameCount;

		public static float time { get { return _time; } }
		public static float deltaTime { get { return _deltaTime; } }
		public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }
		public static float timeSinceLevelLoad { get { return _time - _levelLoadTime; } }
		public static int frameCount { get { return _frameCount; } }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float realDelta)
		{
			_unscaledDeltaTime = realDelta;
			_deltaTime = realDelta * timeScale;
			_time += _deltaTime;
			_frameCount++;
		}

		internal static void LevelLoaded()
		{
			_levelLoadTime = _time;
		}
	}
}
