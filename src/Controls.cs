/*
 * Turns touch-button or accelerometer input into smoothed throttle, elevator, aileron and rudder
 * values around a 0.5 neutral, which Player reads each physics step to drive the aircraft.
 * FixedUpdate picks the source from Config.USE_ACCELEROMETER. It uses whether the player is on the
 * ground to send sideways input to the rudder or to the ailerons, and holds the other one at 0.5.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{
	[HideInInspector] public float throttleInput;
	[HideInInspector] public float elevatorInput;
	[HideInInspector] public float steeringInput;
	
	public float throttleSensivity = 0.2f;
	
	float _throttleOutput;
	
	float _rudderOutput = 0.5f;
	float _elevatorOutput = 0.5f;
	float _aileronOutput = 0.5f;
	
	float _afterburnerOutput;
	
	// Use this for initialization
	void Start ()
	{
		throttleInput = 0f;
		elevatorInput = 0.5f;
		steeringInput = 0.5f;
		_afterburnerOutput = 0f;	
		
		CalibrateAccelerometer();
	}
	
	void FixedUpdate ()
	{
		// Each smoothed output moves a fixed share of its gap to the target on every step. With
		// Time.deltaTime times this factor at 0.1, an output at 0 chasing 1 reads 0.1, then 0.19,
		// then 0.271.
		float smoothDT = Config.BUTTONS_SENSIVITY;
		
		if (Config.USE_ACCELEROMETER) {
			Vector3 acceleration = Accelerometer.LowPassFilterAccelerometer();
			
			if(!GameRoot.instance.player.isOnGround) {
				_aileronOutput = 0.5f + acceleration.x * Config.ACCELEROMETER_SENSIVITY.x;
				_rudderOutput = 0.5f;
			}
			else {
				_rudderOutput = 0.5f + acceleration.x * Config.ACCELEROMETER_SENSIVITY.x;
				_aileronOutput = 0.5f;
			}
			
			// The elevator follows tilt on z, measured against the z reading stored by the last
			// calibration, so the pose held at that moment counts as neutral.
			_elevatorOutput = 0.5f + acceleration.z * Config.ACCELEROMETER_SENSIVITY.z;	
			_throttleOutput = _throttleOutput - (_throttleOutput - throttleInput) * Time.deltaTime * smoothDT;
		}
		else {
			
			if(!GameRoot.instance.player.isOnGround) {
				_aileronOutput = _aileronOutput - (_aileronOutput - steeringInput) * Time.deltaTime * smoothDT;
				_rudderOutput = 0.5f;
			}
			else {
				_rudderOutput = _rudderOutput - (_rudderOutput - steeringInput) * Time.deltaTime * smoothDT;
				_aileronOutput = 0.5f;
			}
			
			_elevatorOutput = _elevatorOutput - (_elevatorOutput - elevatorInput) * Time.deltaTime * smoothDT;
			_throttleOutput = _throttleOutput - (_throttleOutput - throttleInput) * Time.deltaTime * smoothDT;
		}
		
		// The afterburner adds 2, so output can go above 1; throttleOutput adds it after smoothing,
		// so the smoothed value never holds this boost.
		DebugHUD.Log("AFT", "afterbuytner us " + _afterburnerOutput + " throttle " + throttleOutput );
	}
	
	public void EnableAccelerometer(bool isActive)
	{
		DebugHUD.Log("Controls", "use accelerometer: " + isActive);
		Config.USE_ACCELEROMETER = isActive;
		GameRoot.instance.gui.UpdateButtons();
		// Recalibrating on each switch makes the current device pose the new neutral.
		CalibrateAccelerometer();
	}
	
	public void CalibrateAccelerometer()
	{
		Accelerometer.Calibrate();
	}
	
	public void SetThrottle(float throttle)
	{
		throttleInput = throttle;
		GameRoot.Gui.SetThrottle(throttle);
	}
	
	public float throttleOutput
	{
		get {
			return _throttleOutput + _afterburnerOutput * 2f;
		}
	}
	
	public float elevatorOutput
	{
		get {
			return _elevatorOutput;
		}
	}
	
	public float aileronOutput
	{
		get {
			return _aileronOutput;
		}
	}
	
	public float rudderOutput
	{
		get {
			return _rudderOutput;
		}
	}
	
	public float afterburnerOutput
	{
		get {
			return _afterburnerOutput;
		}
	}
	
	public void ActivateAfterburner(bool activate)
	{
		if(activate) {
			_afterburnerOutput = 1f;
		}
		else {
			_afterburnerOutput = 0f;
		}
	}
}
