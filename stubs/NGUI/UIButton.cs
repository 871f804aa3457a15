// Stand-in for NGUI's UIButton: a click runs its onClick delegates while it and its collider are enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIWidgetContainer
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	string mNormalSprite;

	// The button is never hovered or pressed here, so its sprite always shows the normal one.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	// A button without a collider counts as enabled.
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
	}

	public void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
