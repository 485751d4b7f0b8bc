using UnityEngine;

/// <summary>
/// This script can be used to adjust a camera's viewport so that it aligns to the specified areas.
/// This is useful when you want to have mini-maps, rear-view mirrors, picture-in-picture, and other effects.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Screen positions of the two corner transforms are measured through this camera, so they must
	/// be visible to it.
	/// </summary>
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		// The viewport is applied to this object's own camera; RequireComponent guarantees one
		// exists.
		mCam = camera;
		if (sourceCamera == null)
            sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's position and scale.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the bottom-right corner gives the rect's lower edge. All
			// values are divided by the screen size into the 0..1 viewport range.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			float screenSize = fullSize * rect.height;

			// Assign only when changed so the camera is not dirtied every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != screenSize) mCam.orthographicSize = screenSize;
		}
	}
}
