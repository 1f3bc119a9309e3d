/*
 * Places a frame and a distance label over the mission's next target each frame, using viewport
 * coordinates from the main camera. The frame is hidden while the target is off screen or behind
 * the camera and shown again when it returns, and the objects are toggled only on those changes.
 * The frame shrinks with distance, and the label's height follows the frame's size.
 */
using UnityEngine;

[RequireComponent(typeof(UIAnchor))]
public class TargetFrame : MonoBehaviour {

	public UILabel distanceLabel;
	public UISprite objectFrame;
	
	public RangeAttribute frameScale = new RangeAttribute(0.3f , 1f);
	
	private UIAnchor _anchor;
	private float _frameScale;
	private float _labelOffset;
	
	private bool _inViewport;
	
	void Start() {
		_anchor = GetComponent<UIAnchor>();
		
		// The frame's starting size is kept as the base that the distance scale multiplies.
		_frameScale = objectFrame.transform.localScale.x;	//assuming scale x==y
		_labelOffset = distanceLabel.transform.localPosition.y;
		
		_inViewport = false;
		
		transform.localScale = Vector3.one;
	}
	
	void LateUpdate() {
		
		var worldPos = GameRoot.Missions.nextTargetPosition;
		var screenPos = Camera.main.WorldToViewportPoint(worldPos);
		
		// The target is off screen or behind the camera, so the frame is hidden once and stays
		// hidden until the target is back on screen.
		if (screenPos.x < 0 || screenPos.x > 1 || screenPos.y < 0 || screenPos.y > 1 || screenPos.z < 0) {
			if (_inViewport) {
				objectFrame.gameObject.SetActive(false);
				distanceLabel.gameObject.SetActive(false);
				_inViewport = false;
			}
			return;
		}
		
		if (screenPos.x > 0 || screenPos.y > 0) {
			if (screenPos.z > 0 && !_inViewport) {
				objectFrame.gameObject.SetActive(true);
				distanceLabel.gameObject.SetActive(true);
				_inViewport = true;
			}
		}
		
		// Viewport z is the distance from the camera in world units, shown here as metres.
		var dist = screenPos.z;
		
		if (dist < 0) {
			objectFrame.gameObject.SetActive(false);
			distanceLabel.gameObject.SetActive(false);
			_inViewport = false;
			return;
		}
		
		if (dist > 1000f) {
			// Above 1000 the label shows kilometres with one decimal, so 2500 gives 2.5 km;
			// otherwise it shows whole metres, so 400 gives 400 m.
			distanceLabel.text = (dist / 1000f).ToString("F1") + " km";
		}
		else {
			distanceLabel.text = dist.ToString("F0") + " m";
		}
		
		_anchor.relativeOffset.x = screenPos.x - 0.5f;
		_anchor.relativeOffset.y = screenPos.y - 0.5f;
		
		const float MaxDistance = 5000;
		dist = Mathf.Clamp(dist, 0, MaxDistance);
		// With the default range of 0.3 to 1, a distance of 0 gives 1, 2500 gives 0.65, and 5000
		// or more gives 0.3.
		float scale = frameScale.min + (frameScale.max - frameScale.min) * (1 - dist / MaxDistance);

		objectFrame.transform.localScale = new Vector3(_frameScale * scale, _frameScale * scale, 1);
		var labelPos = distanceLabel.transform.localPosition;
		// With a base size of 100 and a scale of 0.65, the label's y becomes 54.
		distanceLabel.transform.localPosition = new Vector3(labelPos.x, _frameScale * scale - 11, labelPos.z);
	}
}
