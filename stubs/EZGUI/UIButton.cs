// Stand-in for the EZ GUI library's UIButton: keeps methodToInvoke/scriptWithMethodToInvoke and
// input delegates; a tap (Tap(), from AutoSpriteControlBase) calls them as the library does. Nothing is drawn.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
	// The library's order; the scripts cast numbers to it.
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED);
		}
	}

	// DISABLED turns input off, any other state turns it on.
	public void SetControlState(CONTROL_STATE s)
	{
		m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
	}

	// The state follows the finger, then the input delegates run, then on TAP the method is invoked.
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!m_controlIsEnabled || IsHidden())
			return;

		switch (ptr.evt)
		{
			case POINTER_INFO.INPUT_EVENT.PRESS:
			case POINTER_INFO.INPUT_EVENT.DRAG:
				SetControlState(CONTROL_STATE.ACTIVE);
				break;
			case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
				SetControlState(CONTROL_STATE.NORMAL);
				break;
		}

		base.OnInput(ref ptr);

		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			InvokeByName(scriptWithMethodToInvoke, methodToInvoke);
			if (changeDelegate != null)
				changeDelegate(this);
		}
	}
}
