using UnityEngine;

public class Accelerometer {
	
	/// <summary>
	/// Assumes input arrives 60 times a second; the filter factor is derived from this and the
	/// kernel width.
	/// </summary>
	static float AccelerometerUpdateInterval = 1.0f / 60.0f;
	static float LowPassKernelWidthInSeconds = 0.2f;
	/// <summary>
	/// 1/60 divided by 0.2 gives about 0.083, so each sample moves the filtered value about 8%
	/// toward the new reading.
	/// </summary>
	static float LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds; // tweakable
	
	static Vector3 lowPassValue = Vector3.zero;
	static Vector3 offset;
	
    public static void Calibrate()
	{
		// Seeding the filter with the current reading, z zeroed as the offset below does, avoids a
		// slow drift after calibration.
		lowPassValue = new Vector3(Input.acceleration.x, Input.acceleration.y, 0);
		// Only z is zeroed, so the device's resting pitch becomes neutral elevator while x keeps
		// its raw value.
		offset = new Vector3(0, 0, Input.acceleration.z);
	}
	
	public static Vector3 LowPassFilterAccelerometer()
	{
		Vector3 value = Input.acceleration - offset;
		lowPassValue = Vector3.Lerp(lowPassValue, value, LowPassFilterFactor);
		DebugHUD.Log("Accel", "LowPass: " + lowPassValue.ToString("F3") 
			+ " Offset: " + offset.ToString("F3") );
		return lowPassValue;
	}
}
