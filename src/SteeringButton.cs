/*
 * Turns presses into elevator or steering input around a neutral value of 0.5. While held, the
 * value is offset by half of _strength; on release it returns to 0.5.
 */
using UnityEngine;

public class SteeringButton : MonoBehaviour {
	
	public enum SteeringAxis {
		ElevatorUp,
		ElevatorDown,
		SteerLeft,
		SteerRight
	}
	
	public SteeringAxis _axis;
	public float _strength = 0.5f;
	
	void OnPress(bool isDown) {

		// With _strength at 0.5, val is 0.25, so ElevatorUp sends 0.25 and SteerRight sends 0.75.
		float val = isDown ? 0.5f * _strength : 0;
		
		switch (_axis) {
			case SteeringAxis.ElevatorUp:
				GameRoot.instance.UpdateElevator(0.5f - val);
				break;
			case SteeringAxis.ElevatorDown:
				GameRoot.instance.UpdateElevator(0.5f + val);
				break;
			case SteeringAxis.SteerLeft:
				GameRoot.instance.UpdateSteering(0.5f - val);
				break;
			case SteeringAxis.SteerRight:
				GameRoot.instance.UpdateSteering(0.5f + val);
				break;
		}
		
	}
	
}
