// Stand-in for NGUI's UIRect: the base of widgets and panels; anchoring places nothing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	public void ResetAnchors()
	{
	}

	public void SetAnchor(Transform t)
	{
	}
}
