// Stand-in for the EZ GUI library's UITextField: keeps its text; focus and commit call the delegates the scripts
// register. Type(text) plays a keyboard entry: focus, the text, commit, focus lost (an exception is logged).
using System;
using UnityEngine;

public class UITextField : AutoSpriteControlBase, IKeyFocusable
{
	public delegate void FocusDelegate(UITextField field, bool gotFocus);

	[NonSerialized]
	protected EZKeyboardCommitDelegate commitDelegate;
	[NonSerialized]
	protected FocusDelegate focusDelegate;

	public string Content
	{
		get { return Text; }
	}

	public void AddCommitDelegate(EZKeyboardCommitDelegate del)
	{
		commitDelegate += del;
	}

	public void SetFocusDelegate(FocusDelegate del)
	{
		focusDelegate = del;
	}

	public void GotFocus()
	{
		if (focusDelegate != null)
			focusDelegate(this, true);
	}

	public void LostFocus()
	{
		if (focusDelegate != null)
			focusDelegate(this, false);
	}

	// The keyboard's "done": the commit delegates see the text.
	public void Commit()
	{
		if (commitDelegate != null)
			commitDelegate(this);
	}

	// Host entry: the user taps the field, types text (replacing what it shows) and closes the keyboard.
	public void Type(string text)
	{
		if (!controlIsEnabled || IsHidden())
			return;
		try
		{
			GotFocus();
			Text = text;
			Commit();
			LostFocus();
		}
		catch (Exception e)
		{
			LogException(e);
		}
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!m_controlIsEnabled || IsHidden())
			return;

		base.OnInput(ref ptr);

		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			GotFocus();
	}
}
