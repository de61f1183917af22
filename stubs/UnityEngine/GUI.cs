// Stand-in for the Unity engine's immediate-mode GUI and GUIText (UnityEngine): nothing is drawn and no button is
// ever pressed; GUIText keeps its text.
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
		public static bool Button(Rect position, string text)
		{
			return false;
		}
	}
}
