using System;
using System.IO;
using PridaRix;
using UnityEngine;

// The game started offline once per test run, in a save folder of its own, through the start program's
// builders: the logo scene, then JawDropper_Start (tables, string table) and the menu, up to the title.
static class Offline
{
	public static readonly string DataDir = Path.Combine(Path.GetTempPath(), "pridarix-tests-" + Guid.NewGuid().ToString("N"));

	static Offline()
	{
		PridaRixPlayer.Scenes.Setup(DataDir);
		PridaRixPlayer.Scenes.Start();
		Engine.Run(4f);
		string error = null;
		ZensaDexData.LoadGameData(ref error);
	}

	public static void Start() { }
}
