// Stand-in for the EZ GUI library's SpriteText: keeps its text (colour markup such as "[#RRGGBB]" or a
// Color's "RGBA(...)" stays in it as written), colour, size, font and layout settings; nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum Alignment_Type
	{
		Center
	}

	public enum Anchor_Pos
	{
		Middle_Center
	}

	static readonly Regex ColorTag = new Regex(@"\[#[0-9A-Fa-f]{6}\]|RGBA\([^)]*\)");

	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;
	public Alignment_Type alignment;
	public Anchor_Pos anchor;
	public TextAsset font;
	public Material fontMaterial;
	public Camera renderCamera;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public Color Color
	{
		set { SetColor(value); }
	}

	public Camera RenderCamera
	{
		set { renderCamera = value; }
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	public void SetFont(TextAsset newFont, Material fontMat)
	{
		font = newFont;
		fontMaterial = fontMat;
	}

	public void SetAlignment(Alignment_Type a)
	{
		alignment = a;
	}

	public void SetAnchor(Anchor_Pos a)
	{
		anchor = a;
	}

	// Width of the string in world units: every shown character counts half the character size (markup is not shown).
	public float GetWidth(string str)
	{
		if (string.IsNullOrEmpty(str))
			return 0f;
		return 0.5f * characterSize * ColorTag.Replace(str, "").Length;
	}
}
