/*
 * Keeps this inherited checkbox matching Config.USE_ACCELEROMETER, re-reading the setting every
 * frame.
 */
using UnityEngine;

public class AccelerometerButton : UICheckbox {

	void Start() {
	
	}
	
	void Update() {
		if (Config.USE_ACCELEROMETER != this.isChecked) {
			this.isChecked = Config.USE_ACCELEROMETER;
		}
	}
}
