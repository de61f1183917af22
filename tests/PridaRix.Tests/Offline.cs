using System;
using System.IO;
using PridaRix;
using UnityEngine;

// Starts the game's offline save data once per test run, in a folder of its own, as the first scene does:
// RalratiaManager first (its device id keys the save file), then the install id that creates data.jd.
static class Offline
{
	public static readonly string DataDir = Path.Combine(Path.GetTempPath(), "pridarix-tests-" + Guid.NewGuid().ToString("N"));

	static Offline()
	{
		Directory.CreateDirectory(DataDir);
		Engine.PersistentDataPath = DataDir;
		new GameObject("RalratiaManager").AddComponent<RalratiaManager>();
		ZensaDexData.GetInstallId();
		string error = null;
		ZensaDexData.LoadGameData(ref error);
	}

	public static void Start() { }
}
