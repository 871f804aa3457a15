using UnityEngine;

/// <summary>
/// Controls the orthographicSize and rect of a viewport camera based on the draggable camera
/// and sourceCamera that it's viewing. Should be attached to a viewport camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera that will be used for determination. Should be a camera in your scene.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Target that corresponds to the top-left corner of the camera's desired region on-screen.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Target that corresponds to the bottom-right corner of the camera's desired region on-screen.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Orthographic size that the viewport should have when the two corners match after dragging.
	/// </summary>

	public float fullSize = 1f;

	// Viewport camera belonging to this game object
	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Runs after all Update calls, so markers moved this frame are read at final positions.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the bottom-right marker sets the bottom edge; values are
			// screen fractions. E.g. on 1000x500, tl (100,400) and br (600,100) give (0.1, 0.2,
			// 0.5, 0.6).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Scales with covered height; a full-height region gives exactly fullSize.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
