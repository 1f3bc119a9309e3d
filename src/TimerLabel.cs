/*
 * Shows the mission's remaining time as minutes and seconds each physics step; for example, 125.7
 * s becomes 2:05.
 */
using UnityEngine;

public class TimerLabel : MonoBehaviour {
	private UILabel _label;
	
	void Start() {
		_label = GetComponentInChildren<UILabel>();
	}
	
	void FixedUpdate() {
		var time = GameRoot.Missions.timeLeft;

		int minutes = Mathf.FloorToInt(time / 60F);
		int seconds = Mathf.FloorToInt(time - minutes * 60);
		
		_label.text = string.Format("{0:0}:{1:00}", minutes, seconds);
	}
}
