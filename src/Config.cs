/*
 * Holds global game constants and mutable settings that other scripts read through static fields.
 * The accelerometer and music flags are stored in PlayerPrefs as 1 or 0 under keys named after the
 * fields, so SaveSettings and LoadSettings must keep using the same key strings.
 */
using UnityEngine;

public class Config {
	public const string ProVersionUrl 			= "https://itunes.apple.com/app/example-app/id000000000";
	public const string ProVersionUrlAndroid 	= "https://play.google.com/store/apps/details?id=com.example.app";
	
	public const int FreeMissionCount 			= 4;
	
	public static float ROLL_ANGLE = 45;
	public static float PITCH_ANGLE = 45;
	public static float YAW_ANGLE = 30;
	
	public static bool USE_ACCELEROMETER = true;
	public static bool MUSIC_ON = false;
	
	public static Vector3 ACCELEROMETER_SENSIVITY = new Vector3(0.25f, 0.5f, 0.25f);
	public static float BUTTONS_SENSIVITY = 5;

	
	public const float CinematicCameraSpeed = 80f; 		// [m/s]
	public const float CinematicDistance = 5f;	     	// [m]
	public const float CinematicCameraRadiusSpeed = 2.5f;	// [m/s]
	public const float EndGameTimeout = 5f;		//	cinematic time, seconds to wait before game ends
	
	public static void LoadSettings() {
		// Each flag falls back to false when its key has never been saved, for example on first
		// launch.
		USE_ACCELEROMETER = PlayerPrefs.HasKey("USE_ACCELEROMETER") ? PlayerPrefs.GetInt("USE_ACCELEROMETER") == 1 : false;
		MUSIC_ON = PlayerPrefs.HasKey("MUSIC_ON") ? PlayerPrefs.GetInt("MUSIC_ON") == 1 : false;
		
		
		//	Temporaly for demo only
		Debug.Log("Config >  Temporaly disabling accelerometer");
		USE_ACCELEROMETER = false;
		Debug.Log("Config >  Temporaly turnig music ON");
		MUSIC_ON = true;
		
	}
	
	public static void SaveSettings() {
		PlayerPrefs.SetInt("USE_ACCELEROMETER",	USE_ACCELEROMETER ? 1 : 0);
		PlayerPrefs.SetInt("MUSIC_ON", 			MUSIC_ON ? 1 : 0);
	}
}
