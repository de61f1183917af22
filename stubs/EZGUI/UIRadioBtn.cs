// Stand-in for the EZ GUI library's UIRadioBtn: keeps its Value; setting it true clears the other radio buttons of
// its group (same parent, same radioGroup); a change calls the value-changed delegate; a tap sets it true.
using UnityEngine;

public class UIRadioBtn : AutoSpriteControlBase
{
	public int radioGroup;

	[SerializeField]
	protected bool radioBtnValue;

	public bool Value
	{
		get { return radioBtnValue; }
		set
		{
			bool prevValue = radioBtnValue;
			radioBtnValue = value;
			if (radioBtnValue)
				PopOtherButtonsInGroup();
			if (prevValue != radioBtnValue && changeDelegate != null)
				changeDelegate(this);
		}
	}

	void PopOtherButtonsInGroup()
	{
		Transform parent = transform.parent;
		if (parent == null)
			return;
		for (int i = 0; i < parent.childCount; ++i)
		{
			UIRadioBtn other = parent.GetChild(i).GetComponent<UIRadioBtn>();
			if (other != null && other != this && other.radioGroup == radioGroup && other.radioBtnValue)
				other.Value = false;
		}
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!m_controlIsEnabled || IsHidden())
			return;

		base.OnInput(ref ptr);

		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Value = true;
	}
}
