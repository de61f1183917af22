// Stand-in for the EZ GUI library's input types (POINTER_INFO, IUIObject, IUIListObject, IKeyFocusable and the
// input/value delegates): plain data, no pointer polling.
using UnityEngine;

// What a control receives for one input event.
public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
	public IUIObject targetObj;
	public Vector3 inputDelta;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public delegate void EZValueChangedDelegate(IUIObject obj);

public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);

// A control that takes input.
public interface IUIObject
{
	object Data { get; set; }
}

// A control that can sit in a scroll list.
public interface IUIListObject : IUIObject
{
}

// A control that takes keyboard text.
public interface IKeyFocusable
{
	string Content { get; }
}
