using UnityEngine;

// The in-game debug console's log: every line goes to the engine's log.
public class DebugConsole {
	public static void Log(string message) {
		Debug.Log(message);
	}

	public static void LogWarning(string message) {
		Debug.LogWarning(message);
	}

	public static void LogError(string message) {
		Debug.LogError(message);
	}
}
