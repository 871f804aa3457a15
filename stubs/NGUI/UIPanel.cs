// Stand-in for NGUI's UIPanel: holds alpha and depth; it has no clip area, so its corners are at its position.
using UnityEngine;

public class UIPanel : UIRect
{
	public int depth = 0;
	float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3 p = transform.position;
			return new Vector3[] { p, p, p, p };
		}
	}
}
