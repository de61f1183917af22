using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

// Runs the start program (Player/) as a user would: a fresh process on a save folder, fed commands on standard
// input, each answered by the screen it prints (a block that ends with an empty line). Each run is a new start
// of the game; the same folder again is a restart.
class PlayerRun : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "pridarix-player-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringBuilder Output = new StringBuilder();
	Process _process;

	// The commands that bring a first install from the logo to the main menu with one character.
	public static readonly string[] NewCharacter = {
		"wait 4", "tap _gameLogo", "tap _btnArcher", "tap _btnSelect", "type _textName Robin", "tap _btnCreate", "tap _btnSelect"
	};

	// Starts the program (in the scene named, else at the logo) and returns its first screen.
	public string Start(string scene = null)
	{
		string dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "PridaRix.Tests"), "Player"), "Player.dll");
		var start = new ProcessStartInfo("dotnet") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
		};
		start.ArgumentList.Add(dll);
		start.ArgumentList.Add(Folder);
		if (scene != null)
			start.ArgumentList.Add(scene);
		_process = Process.Start(start);
		_process.ErrorDataReceived += (s, e) => { };
		_process.BeginErrorReadLine();
		return ReadScreen();
	}

	// Plays one command and returns the screen printed after it.
	public string Send(string command)
	{
		_process.StandardInput.WriteLine(command);
		_process.StandardInput.Flush();
		return ReadScreen();
	}

	// A new start of the program on the same save folder, with the commands played ("until TEXT" plays short waits
	// until the screen shows TEXT); returns all it printed.
	public string Run(params string[] commands)
	{
		Stop();
		Output.Clear();
		Start();
		foreach (string command in commands) {
			if (command.StartsWith("until ", StringComparison.Ordinal))
				Until(command.Substring(6));
			else
				Send(command);
		}
		return Output.ToString();
	}

	// Plays the commands (by default a short wait) over and over until the screen after one of them shows the text,
	// for what the server's answers or a fight's chance bring (at most 300 rounds); returns that screen, which
	// After("until " + text) finds too.
	public string Until(string text, params string[] commands)
	{
		return Until(text, new Regex(Regex.Escape(text)), commands);
	}

	public string Until(Regex shows, params string[] commands)
	{
		return Until(shows.ToString(), shows, commands);
	}

	string Until(string text, Regex shows, params string[] commands)
	{
		string screen = "";
		for (int i = 0; i < 300; ++i) {
			foreach (string command in commands.Length > 0 ? commands : new[] { "wait 0.1" }) {
				screen = Send(command);
				if (shows.IsMatch(screen)) {
					screen = screen.Substring(screen.IndexOf('\n') + 1);
					Output.Append("> until ").Append(text).Append('\n').Append(screen);
					return screen;
				}
			}
		}
		throw new Exception("never came: " + text + "; last screen:\n" + screen);
	}

	// The screen printed after the given command (the last one with that text).
	public string After(string command)
	{
		string output = Output.ToString();
		int at = output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
		if (at < 0)
			throw new Exception("no command " + command + " in:\n" + output);
		int next = output.IndexOf("\n> ", at + 2, StringComparison.Ordinal);
		return next < 0 ? output.Substring(at) : output.Substring(at, next - at);
	}

	// The screen printed after the command "then" that follows the (last) command "first".
	public string After(string first, string then)
	{
		string output = Output.ToString();
		int at = output.LastIndexOf("> " + first + "\n", StringComparison.Ordinal);
		at = at < 0 ? -1 : output.IndexOf("> " + then + "\n", at + 2, StringComparison.Ordinal);
		if (at < 0)
			throw new Exception("no command " + then + " after " + first + " in:\n" + output);
		int next = output.IndexOf("\n> ", at + 2, StringComparison.Ordinal);
		return next < 0 ? output.Substring(at) : output.Substring(at, next - at);
	}

	string ReadScreen()
	{
		var screen = new StringBuilder();
		bool inScreen = false;
		string line;
		while ((line = ReadLine()) != null) {
			Output.Append(line).Append('\n');
			screen.Append(line).Append('\n');
			if (line == "--- screen ---")
				inScreen = true;
			else if (inScreen && line.Length == 0)
				break;
		}
		return screen.ToString();
	}

	// A line of the program's output; a program that prints nothing for two minutes has hung and is ended.
	string ReadLine()
	{
		var read = _process.StandardOutput.ReadLineAsync();
		if (read.Wait(TimeSpan.FromMinutes(2)))
			return read.Result;
		_process.Kill();
		throw new TimeoutException("the program printed nothing for two minutes after:\n" + Output);
	}

	public void Stop()
	{
		if (_process == null)
			return;
		try {
			_process.StandardInput.Close();
		}
		catch (IOException) {
			// the program has already ended
		}
		if (!_process.WaitForExit(30000))
			_process.Kill();
		Output.Append(_process.StandardOutput.ReadToEnd());
		_process.Dispose();
		_process = null;
	}

	public void Dispose()
	{
		Stop();
	}
}
