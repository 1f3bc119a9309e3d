/*
 * Tracks a task's target on screen with an anchored button. While the button is held, a circle
 * shrinks. If the hold lasts until the circle reaches its end size, the task is marked through the
 * mission manager and the button deactivates itself.
 */
using UnityEngine;

public class MarkerButton : MonoBehaviour {
	
	public GameObject circleShape;
	
	[HideInInspector]
	public TaskBase task;
	
	private bool _hold;
	private float _scale;
	
	private const float StartScale = 200;
	private const float EndScale = 50;
	
	private const float ShrinkSpeed = 3f;
	private float _deltaScale;
	
	private UIAnchor _anchor;
	
	void Start() {
		_deltaScale = StartScale - EndScale;
		_anchor = GetComponent<UIAnchor>();
		
		circleShape.SetActive(false);
	}
	
	void Update() {
		if (_hold) {
			// The circle shrinks by 150 units over ShrinkSpeed seconds, which is 50 units per
			// second, so a size of 200 reaches 50 after 3 s.
			_scale -= (Time.deltaTime) * (_deltaScale / ShrinkSpeed);
			
			if (_scale < EndScale) {
				// The clamp lets the exact equality test below succeed.
				_scale = EndScale;
			}
			
			circleShape.transform.localScale = new Vector3(_scale, _scale, 0);	
			if (_scale == EndScale) {
				this.OnPress(false);
				GameRoot.Missions.MarkedTarget(this.task);
				gameObject.SetActive(false);
			}
		}
	}
	
	void LateUpdate() {
		if (gameObject.activeSelf) {
			var screenPos = Camera.main.WorldToViewportPoint(task.target.position);
			// Positive z means the target is in front of the camera; when it is behind, the hold
			// is cancelled.
			if (screenPos.z > 0) {
				_anchor.relativeOffset.x = screenPos.x - 0.5f;
				_anchor.relativeOffset.y = screenPos.y - 0.5f;
			}
			else {
				circleShape.SetActive(false);
				_hold = false;
			}
		}
	}
	
	
	void OnPress(bool hold) {
		this._hold = hold;	
		if (hold) {
			_scale = StartScale;
			circleShape.SetActive(true);
		} else {
			_scale = StartScale;
			circleShape.SetActive(false);
		}
	}
	
}
