/*
 * Only holds inspector-assigned text slots (level, ID, kill, death, assist, point, BP) and a class
 * button; it has no logic.
 */
using UnityEngine;

public class DeathMatchPlayerRecord : MonoBehaviour
{
	public SpriteText _textLevel;
	public SpriteText _textID;
	public SpriteText _textKill;
	public SpriteText _textDeath;
	public SpriteText _textAssist;
	public SpriteText _textPoint;
	public SpriteText _textBP;

	public UIButton _btnClass;
}
