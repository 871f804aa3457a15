// Stand-in for NGUI's UITable: holds its layout settings; Reposition places nothing.
using System;
using UnityEngine;

public class UITable : UIWidgetContainer
{
	public enum Sorting
	{
		None,
		Custom,
	}

	public Sorting sorting = Sorting.None;
	public Comparison<Transform> onCustomSort;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public bool repositionNow = false;

	public virtual void Reposition()
	{
	}
}
