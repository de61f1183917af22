// The start: loads the logo scene, runs the frame loop and plays the user's input from standard input
// (tap NAME, type NAME TEXT, key escape, drag DX DY [SECONDS], android METHOD [ARG], wait SECONDS, show, quit), printing the screen
// after each command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace PridaRixPlayer
{
	public static class Program
	{
		const float FrameTime = 1f / 30f;
		const float AfterCommand = 0.5f;

		// Usage: Player [SAVE_FOLDER [SCENE]]  (the folder of data.jd and the prefs; default: a folder under the temp
		// folder. SCENE: the scene to start in instead of the logo, e.g. Test_, the publisher SDK's test screen)
		public static int Main(string[] args)
		{
			string saveFolder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "pridarix-player");
			Scenes.Setup(saveFolder);
			Scenes.Start(args.Length > 1 ? args[1] : Scenes.LogoScene);
			Engine.Run(AfterCommand, FrameTime);
			Console.Out.Write(Screen());

			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				int comment = line.IndexOf(" #", StringComparison.Ordinal);
				if (comment >= 0)
					line = line.Substring(0, comment);
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.Out.WriteLine("> " + line);
				if (!Command(line))
					break;
				if (Engine.QuitRequested)
				{
					Console.Out.WriteLine("(the game asked to quit)");
					break;
				}
			}
			return 0;
		}

		// Plays one command; false on quit.
		public static bool Command(string line)
		{
			string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string verb = parts[0].ToLowerInvariant();
			switch (verb)
			{
				case "quit":
				case "exit":
					return false;
				case "tap":
					if (parts.Length < 2)
						break;
					Console.Out.WriteLine(Tap(line.Substring(line.IndexOf(' ') + 1).Trim()));
					break;
				case "type":
					if (parts.Length < 2)
						break;
					Console.Out.WriteLine(Type(parts[1], parts.Length > 2 ? parts[2] : ""));
					break;
				case "key":
					KeyCode key;
					if (parts.Length < 2 || !Enum.TryParse(parts[1], true, out key))
					{
						Console.Out.WriteLine("no such key");
						return true;
					}
					Engine.PressKey(key);
					break;
				case "wait":
					float seconds;
					if (parts.Length < 2 || !float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					{
						Console.Out.WriteLine("wait SECONDS");
						return true;
					}
					Engine.Run(seconds, FrameTime);
					break;
				case "drag":
					string[] drag = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					float dx, dy, held = 1f;
					if (drag.Length < 3 || !float.TryParse(drag[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dx)
						|| !float.TryParse(drag[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dy)
						|| (drag.Length > 3 && !float.TryParse(drag[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out held)))
					{
						Console.Out.WriteLine("drag DX DY [SECONDS]");
						return true;
					}
					Drag(new Vector2(dx, dy), held);
					break;
				case "android":
					if (parts.Length < 2)
						break;
					Console.Out.WriteLine(Scenes.AndroidMessage(parts[1], parts.Length > 2 ? parts[2] : null));
					break;
				case "show":
					Console.Out.Write(Screen());
					return true;
				default:
					Console.Out.WriteLine("commands: tap NAME | type NAME TEXT | key escape | drag DX DY [SECONDS] | android METHOD [ARG] | wait SECONDS | show | quit");
					return true;
			}
			Engine.Run(AfterCommand, FrameTime);
			Console.Out.Write(Screen());
			return true;
		}

		// Taps the active control of that name (the most recently created one) or presses the GUI button of that
		// label, or sends the name as a message to the active menu (or, without one, to the latest active object
		// that has such a method).
		public static string Tap(string name)
		{
			AutoSpriteControlBase control = FindControl(name);
			if (control != null)
			{
				control.Tap();
				return "tapped " + control.name;
			}
			if (Engine.GuiButtons.Contains(name))
			{
				Engine.PressGuiButton(name);
				return "pressed " + name;
			}
			GameObject menu = ActiveMenu();
			if (menu != null && HasMethod(menu, name))
			{
				menu.SendMessage(name, SendMessageOptions.DontRequireReceiver);
				return "sent " + name + " to " + menu.name;
			}
			IList<GameObject> all = Engine.AllObjects;
			for (int i = all.Count - 1; i >= 0; --i)
			{
				if (all[i].activeInHierarchy && HasMethod(all[i], name))
				{
					all[i].SendMessage(name, SendMessageOptions.DontRequireReceiver);
					return "sent " + name + " to " + all[i].name;
				}
			}
			return "nothing named " + name;
		}

		// A finger on the screen's lower left (the joystick's area) that moves by (dx, dy) pixels and is held
		// there for the given seconds, then lifted.
		static void Drag(Vector2 delta, float seconds)
		{
			Vector2 down = new Vector2(0.15f * UnityEngine.Screen.width, 0.25f * UnityEngine.Screen.height);
			Engine.Touch(down, TouchPhase.Began);
			Engine.Step(FrameTime);
			for (float t = 0f; t < seconds - 1e-6f; t += FrameTime)
			{
				Engine.Touch(down + delta, TouchPhase.Moved);
				Engine.Step(FrameTime);
			}
			Engine.Touch(down + delta, TouchPhase.Ended);
			Engine.Step(FrameTime);
		}

		public static string Type(string name, string text)
		{
			UITextField field = FindControl(name) as UITextField;
			if (field == null)
				return "no text field named " + name;
			field.Type(text);
			return "typed into " + field.name;
		}

		// The active control (button, radio button, text field) of that name; the exact name first, then the
		// name without its leading underscore, case aside; the most recently created one wins. "Slot2/Btn_Add"
		// names a control under a parent of that name.
		public static AutoSpriteControlBase FindControl(string name)
		{
			AutoSpriteControlBase found = null;
			AutoSpriteControlBase loose = null;
			string[] path = name.Split('/');
			foreach (GameObject go in Engine.AllObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				AutoSpriteControlBase c = go.GetComponent<AutoSpriteControlBase>();
				if (c == null || c.IsHidden())
					continue;
				if (PathMatches(go.transform, path, false))
					found = c;
				else if (PathMatches(go.transform, path, true))
					loose = c;
			}
			return found ?? loose;
		}

		static bool PathMatches(Transform t, string[] path, bool loose)
		{
			for (int i = path.Length - 1; i >= 0; --i, t = t.parent)
			{
				if (t == null)
					return false;
				if (loose ? !string.Equals(t.name.TrimStart('_'), path[i].TrimStart('_'), StringComparison.OrdinalIgnoreCase) : t.name != path[i])
					return false;
			}
			return true;
		}

		// The object of MenuManager's current menu.
		static GameObject ActiveMenu()
		{
			MenuManager manager = MenuManager.Instance;
			if (manager == null)
				return null;
			FieldInfo f = typeof(MenuManager).GetField("_curMenu", BindingFlags.Instance | BindingFlags.NonPublic);
			MenuManager.MenuContext cur = f != null ? f.GetValue(manager) as MenuManager.MenuContext : null;
			if (cur == null || cur._obj == null || !cur._obj.activeInHierarchy)
				return null;
			return cur._obj;
		}

		static bool HasMethod(GameObject go, string method)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				for (System.Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					if (t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
						return true;
				}
			}
			return false;
		}

		// The active texts and the marked target, then the active controls with their labels and the GUI buttons.
		public static string Screen()
		{
			StringBuilder texts = new StringBuilder();
			StringBuilder controls = new StringBuilder();
			HashSet<SpriteText> labels = new HashSet<SpriteText>();
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go.activeInHierarchy)
					live.Add(go);
			}
			foreach (GameObject go in live)
			{
				AutoSpriteControlBase c = go.GetComponent<AutoSpriteControlBase>();
				if (c == null || c.IsHidden())
					continue;
				SpriteText label = Label(c);
				if (label != null)
					labels.Add(label);
				string kind = c is UITextField ? "field" : c is UIRadioBtn ? "radio" : "button";
				string text = label != null && label.gameObject.activeInHierarchy ? label.Text : "";
				// a gauge (HP, mana, exp bar) shows how much of its sprite is left visible, from whichever side it is cut
				float shown = c.truncateLeft < 1f ? c.truncateLeft : c.truncateRight;
				string fill = shown < 1f ? " (" + (int)(100f * shown + 0.5f) + "% shown)" : "";
				controls.Append("  [" + go.name + "] " + kind + fill + (c.controlIsEnabled ? "" : " (disabled)") + (text.Length > 0 ? ": " + OneLine(text) : "") + "\n");
			}
			foreach (GameObject go in live)
			{
				SpriteText t = go.GetComponent<SpriteText>();
				if (t == null || labels.Contains(t) || string.IsNullOrEmpty(t.Text))
					continue;
				texts.Append("  " + go.name + ": " + OneLine(t.Text) + "\n");
			}
			foreach (GameObject go in live)
			{
				GUIText t = go.GetComponent<GUIText>();
				if (t != null && !string.IsNullOrEmpty(t.text))
					texts.Append("  " + go.name + ": " + OneLine(t.text) + "\n");
			}
			// the mob the local character's target ring marks in the world
			foreach (GameObject go in live)
			{
				TorchPCLocalController pc = go.GetComponent<TorchPCLocalController>();
				if (pc != null && pc.GetCurrentAutoTarget() != null && pc._mainTargetIndicator.gameObject.activeInHierarchy)
					texts.Append("  target: " + pc.GetCurrentAutoTarget().name + "\n");
			}
			foreach (string label in Engine.GuiButtons)
				controls.Append("  [" + label + "] button\n");
			return "--- screen ---\ntexts:\n" + texts + "controls:\n" + controls + "\n";
		}

		static SpriteText Label(AutoSpriteControlBase c)
		{
			SpriteText label = c.GetComponent<SpriteText>();
			if (label != null)
				return label;
			for (int i = 0; i < c.transform.childCount; ++i)
			{
				Transform child = c.transform.GetChild(i);
				if (child.GetComponent<AutoSpriteControlBase>() != null)
					continue;
				label = child.GetComponent<SpriteText>();
				if (label != null)
					return label;
			}
			return null;
		}

		static string OneLine(string s)
		{
			return s.Replace("\r", "").Replace("\n", " / ");
		}
	}
}
