using System;
using System.Diagnostics;
using System.IO;

// Runs the start program (Player/) as a user would: a fresh process on a save folder, fed commands on standard
// input. Each run is a new start of the game; the same folder again is a restart.
class PlayerRun
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "pridarix-player-test-" + Guid.NewGuid().ToString("N"));
	public string Output;

	// The commands that bring a first install from the logo to the main menu with one character.
	public static readonly string[] NewCharacter = {
		"wait 4", "tap _gameLogo", "tap _btnArcher", "tap _btnSelect", "type _textName Robin", "tap _btnCreate", "tap _btnSelect"
	};

	public string Run(params string[] commands)
	{
		string dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "PridaRix.Tests"), "Player"), "Player.dll");
		var start = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
		};
		start.ArgumentList.Add(dll);
		start.ArgumentList.Add(Folder);
		using (Process p = Process.Start(start)) {
			p.ErrorDataReceived += (s, e) => { };
			p.BeginErrorReadLine();
			foreach (string command in commands)
				p.StandardInput.WriteLine(command);
			p.StandardInput.Close();
			Output = p.StandardOutput.ReadToEnd();
			if (!p.WaitForExit(120000))
				p.Kill();
		}
		return Output;
	}

	// The screen printed after the given command (the last one with that text).
	public string After(string command)
	{
		int at = Output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
		if (at < 0)
			throw new Exception("no command " + command + " in:\n" + Output);
		int next = Output.IndexOf("\n> ", at + 2, StringComparison.Ordinal);
		return next < 0 ? Output.Substring(at) : Output.Substring(at, next - at);
	}
}
