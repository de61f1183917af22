// Stand-in for the EZ GUI library's UIScrollList and UIListItemContainer: the list's items are the controls
// (and item containers) placed under it, in child order; nothing is drawn, so scrolling does nothing.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour, IUIObject
{
	protected object data;

	public object Data
	{
		get { return data; }
		set { data = value; }
	}

	public int Count
	{
		get { return Items().Count; }
	}

	public void ScrollListTo(float pos)
	{
	}

	// The scripts call this after placing or removing items; the item order is read from the children.
	public void RepositionItems()
	{
	}

	List<IUIObject> Items()
	{
		List<IUIObject> items = new List<IUIObject>();
		for (int i = 0; i < transform.childCount; ++i)
			CollectItems(transform.GetChild(i), items);
		return items;
	}

	// The first control or container down each branch is an item; its own children belong to it.
	static void CollectItems(Transform t, List<IUIObject> items)
	{
		UIListItemContainer container = t.GetComponent<UIListItemContainer>();
		if (container != null)
		{
			items.Add(container);
			return;
		}
		AutoSpriteControlBase control = t.GetComponent<AutoSpriteControlBase>();
		if (control != null)
		{
			items.Add(control);
			return;
		}
		for (int i = 0; i < t.childCount; ++i)
			CollectItems(t.GetChild(i), items);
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
