// Stand-in for the Unity engine's immediate-mode GUI and GUIText (UnityEngine): nothing is drawn; GUI.Button keeps
// the labels of the buttons drawn in the last OnGUI pass (Engine.GuiButtons) and returns true once, in the pass
// after the host pressed that label (Engine.PressGuiButton); GUIText keeps its text.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
	}

	public sealed class GUI
	{
		internal static readonly List<string> _drawn = new List<string>();
		internal static string _pressed;

		public static bool Button(Rect position, string text)
		{
			_drawn.Add(text);
			if (_pressed != text)
				return false;
			_pressed = null;
			return true;
		}
	}
}
