/*
 * Holding this button switches to the spy camera and lowers it from 1800 m to 1500 m over three
 * seconds while a progress slider fills. When the camera reaches the end height, the mission
 * screenshot is taken. Releasing early restores the follow camera and hides the photo panel
 * without taking a shot.
 */
using UnityEngine;

public class ShotButton : MonoBehaviour {

	private const float StartCameraHeight = 1800;	// [m]
	private const float EndCameraHeight = 1500; 	// [m]
	
	private const float ShotTime = 3f; //	seconds required to zoom
	
	private bool _isPressed;
	private Camera _camera;
	private float _progress;

	void Start() {
		_camera = GameRoot.Cameras.photo;
	}

	void FixedUpdate() {
		
		if (_isPressed) {
			
			_progress += Time.deltaTime / ShotTime;
			_progress = Mathf.Min(_progress, 1f);
			
			// Linear interpolation: at progress 0.5 the height is 1800 - 150 = 1650 m.
			float cameraHeight = StartCameraHeight + (EndCameraHeight - StartCameraHeight) * 
									(_progress);
									
			
			
			Debug.Log("Photo progress: " + _progress);
			var cameraPosition = _camera.transform.position;
			cameraPosition.y = cameraHeight;
			_camera.transform.position = cameraPosition;
			
			GameRoot.Gui.photoProgress.sliderValue = _progress;
			
			// The Min clamp above makes this exact comparison reachable.
			if (_progress == 1) {
				OnPress(false);
				GameRoot.Missions.TakeScreenShot();
			}
		}
		
		
	}

	void OnPress(bool isDown) {
		this._isPressed = isDown;
		if (isDown) {
			GameRoot.ActivateSpyCamera(isDown);
			GameRoot.Gui.ShowPhotoPanel();
			
			var cameraPosition = _camera.transform.position;
			cameraPosition.y = StartCameraHeight;
			_camera.transform.position = cameraPosition;
			_progress = 0;
		}
		else {
			GameRoot.ActivateSpyCamera(isDown);
			GameRoot.Gui.HidePhotoPanel();
		}
		
	}
}
