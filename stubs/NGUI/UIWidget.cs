// Stand-in for NGUI's UIWidget: holds colour, alpha and size; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	public delegate void OnDimensionsChanged();

	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public OnDimensionsChanged onChange;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}
}
