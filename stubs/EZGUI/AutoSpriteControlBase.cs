// Stand-in for the EZ GUI library's AutoSpriteControlBase: the base of the controls (button, radio button, text
// field). Keeps Data, the enabled flag, the text (through a SpriteText, made as a child when missing) and the
// input/value-changed delegates; Tap() plays a finger tap on the control as the library's input loop does.
using System;
using System.Reflection;
using UnityEngine;

public abstract class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	[NonSerialized]
	protected EZInputDelegate inputDelegate;
	[NonSerialized]
	protected EZValueChangedDelegate changeDelegate;

	[SerializeField]
	protected bool m_controlIsEnabled = true;
	protected object data;
	[SerializeField]
	protected SpriteText m_spriteText;

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	// The control's label: a SpriteText on the control's object or on a child that is no control itself, else a
	// new child "Text" holding one (the library makes its label object the same way).
	public SpriteText spriteText
	{
		get
		{
			if (m_spriteText == null)
				m_spriteText = FindLabel();
			if (m_spriteText == null)
			{
				GameObject go = new GameObject("Text");
				go.layer = gameObject.layer;
				go.transform.parent = transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
				m_spriteText = go.AddComponent<SpriteText>();
			}
			return m_spriteText;
		}
	}

	SpriteText FindLabel()
	{
		SpriteText label = GetComponent<SpriteText>();
		if (label != null)
			return label;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (child.GetComponent<AutoSpriteControlBase>() != null)
				continue;
			label = child.GetComponent<SpriteText>();
			if (label != null)
				return label;
		}
		return null;
	}

	// Reading makes no label: a control without one reads "".
	public virtual string Text
	{
		get
		{
			if (m_spriteText == null)
				m_spriteText = FindLabel();
			return m_spriteText != null ? m_spriteText.Text : "";
		}
		set { spriteText.Text = value; }
	}

	public override Camera RenderCamera
	{
		get { return base.RenderCamera; }
		set
		{
			base.RenderCamera = value;
			if (m_spriteText != null)
				m_spriteText.RenderCamera = value;
		}
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		inputDelegate = del;
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	// One input event reaching this control: the input delegates see it.
	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (inputDelegate != null)
			inputDelegate(ref ptr);
	}

	// A finger tap on the control, as the library's input loop delivers it: PRESS when the finger goes down,
	// then TAP when it lifts over the control (a lift that is no tap would be RELEASE, off the control
	// RELEASE_OFF). A disabled or hidden control takes no input. An exception is logged, as the engine does.
	public void Tap()
	{
		if (!controlIsEnabled || IsHidden())
			return;
		try
		{
			POINTER_INFO ptr = new POINTER_INFO();
			ptr.targetObj = this;
			ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
			OnInput(ref ptr);
			ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
			OnInput(ref ptr);
		}
		catch (Exception e)
		{
			LogException(e);
		}
	}

	protected static void LogException(Exception e)
	{
		Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
	}

	// Calls the named method (no parameters, private ones too) on the script, as the library's Invoke by name does.
	protected static void InvokeByName(MonoBehaviour script, string methodName)
	{
		if (script == null || string.IsNullOrEmpty(methodName))
			return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = script.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
			if (m != null)
			{
				m.Invoke(script, null);
				return;
			}
		}
		Debug.LogError("Trying to Invoke method: " + script.GetType().Name + "." + methodName + " couldn't be called.");
	}
}
