using UnityEngine;

/// <summary>
/// This simple script lets you manipulate 2 points on the screen (usually corners), and will keep the camera's viewport to be bounded by them.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// The source, for example a background image camera to use for the viewport information. Everything else but the Camera's viewport rectangle is ignored.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left point. World space, so the UI anchor should most likely be in the middle (0.5, 0.5).
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right point. World space, so the UI anchor should most likely be in the middle (0.5, 0.5).
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Cached camera reference.
	/// </summary>

	private Camera mCam;

	/// <summary>
	/// The main camera orthographicSize is based off of this value.
	/// </summary>

	public float fullSize = 1f;

	void Start ()
	{
		mCam = camera;

		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
            Vector3 worldTopLeft = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 worldBottomRight = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points become normalized viewport coordinates, with y taken from the
			// bottom-right point because screen y grows upward. On 1000x500 with corners at
			// (100,400) and (600,150), this gives (0.1, 0.3, 0.5, 0.5).
			Rect rec = new Rect(
                worldTopLeft.x  / Screen.width,
                worldBottomRight.y / Screen.height,
                (worldBottomRight.x - worldTopLeft.x) / Screen.width,
                (worldTopLeft.y - worldBottomRight.y) / Screen.height);

            // Orthographic size scales with viewport height, so fullSize 1 and height 0.5 give
            // 0.5.
            float orthoSize = fullSize * rec.height;
			// Assigned only when the value changes, so the camera is not touched every frame.
			if (rec != mCam.rect) mCam.rect = rec;
			if (mCam.orthographicSize != orthoSize) mCam.orthographicSize = orthoSize;
		}
	}
}
