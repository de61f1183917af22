// Stand-in for the EZ GUI library's UIScrollList and UIListItemContainer: nothing is drawn, so scrolling
// does nothing.
using UnityEngine;

public class UIScrollList : MonoBehaviour, IUIObject
{
	protected object data;

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	public void ScrollListTo(float pos)
	{
	}

	// The scripts call this after placing or removing items.
	public void RepositionItems()
	{
	}
}

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	protected object data;

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	// The library collects the child controls here for clipping and input; nothing to collect without drawing.
	public void ScanChildren()
	{
	}

	// Clipping to the list's viewport is drawing only.
	public void Unclip()
	{
	}
}
