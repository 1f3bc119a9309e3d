/*
 * Acts as the scene-wide hub. On Awake the single instance stores itself in a static field, and
 * the static members then route calls through it to the world, controls, GUI, missions, cameras,
 * language, state, sound and ads managers. Awake loads settings and disables the object if a core
 * manager is unset. Start initialises missions and enters the menu state. StartMission or
 * StartFreeFlight moves the game into the game state, and MissionComplete returns it to the menu.
 * Pausing freezes Time.timeScale behind a private flag.
 */
using UnityEngine;
using System.Collections;

public class GameRoot : MonoBehaviour {

	public World world;
	public Controls controls;
	public UIManager gui;
	public MissionManager missions;
	public CameraManager cameras;
	public LanguageManager language;
	public StateManager state;
	public SoundManager music;
	public AdsManager ads;
	
	[HideInInspector]
	public Player player;
	
	public bool freeVersion = false;
	public GameObject[] hideInPro;

    public static GameRoot instance;
    
    private bool _isPaused;

    void Awake() {
        // Set first so the static accessors work in the later steps and in other scripts' Start.
        instance = this;
   
		Config.LoadSettings();
		
		_isPaused = false;
        
        // Deactivating the object keeps its Start from running, so unset managers are never used
        // there.
        if (world == null) {
            Debug.LogError("GameRoot > World instance not set");
            this.gameObject.SetActive(false);
        }

        if (controls == null) {
            Debug.LogError("GameRoot > Controls instance not set");
            this.gameObject.SetActive(false);
        }

        if (missions == null) {
            Debug.LogError("GameRoot > Missions instance not set");
            this.gameObject.SetActive(false);
        }

        if (music == null) {
            Debug.LogError("GameRoot > SoundManager instance not set");
            this.gameObject.SetActive(false);
        }
		
		if (state == null) {
			Debug.LogError("GameRoot > state instance not set");
			this.gameObject.SetActive(false);
		}
		
		// When freeVersion is false, every object listed in hideInPro is switched off; the free
		// build keeps them.
		if (!freeVersion) {
			foreach (var go in hideInPro) {
				go.SetActive(false);
			}
		}
		
		
    }

	void Start() {
		missions.Initialize();
		
		state.ChangeState(StateEnum.MenuState);
		
		if (freeVersion) {
			ads.ShowStartupAds();
		}
	}
	
	IEnumerator StartGameLater() {
		yield return new WaitForSeconds(2f);
		state.ChangeState(StateEnum.MenuState);
	}
	
	public static void ActivatePlaneControls(bool isActive) {
		instance.controls.gameObject.SetActive(isActive);
	}
	
	
	
	/**
	 * Throttle: 0.0 - 1.0
	 **/
	public void UpdateThrottle(float throttle) {
		controls.throttleInput = throttle;
	}

	/**
	 * 	Elevator: pitch forward/back
	 * 	 0.0 - full pitch down
	 * 	 1.0 - full pitch up
	 **/	
	public void UpdateElevator(float elevator) {
		controls.elevatorInput = elevator;
	}

	/**
	 * 	Steering: steering forward/back
	 * 	 0.0 - full steer left
	 * 	 1.0 - full steer right
	 **/	
	public void UpdateSteering(float steering) {
		controls.steeringInput = steering;
	}
	
	public void EnableAccelerometer(bool isActive) {
		controls.EnableAccelerometer(isActive);
		Config.SaveSettings();
	}
	
	public void ResetLevel() {
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public static void ActivateSpyCamera(bool enable) {
		if (enable) {
			instance.cameras.SwitchMode(CameraMode.CameraPhoto);
		}
		else {
			instance.cameras.SwitchMode(CameraMode.CameraFollow);
		}
	}
	
	
	public static void ShowHint(string text) {
		instance.gui.ShowHint(text);
	}
	
	public static void ShowHint(Strings stringId) {
		instance.gui.ShowHint(instance.language.GetString(stringId));
	}
	
	public static void ClearHint() {
		instance.gui.ClearHint();
	}
	
	public static Player Player {
		get { return instance.player; }
	}
	
	public static CameraManager Cameras {
		get { return instance.cameras; }
	}
	
	public static UIManager Gui {
		get { return instance.gui; }
	}
	
	public static MissionManager Missions {
		get { return instance.missions; }
	}
	
	public static World World {
		get { return instance.world; }
	}
	
	public static Controls Controls {
		get { return instance.controls; }
	}
	
	public static StateManager State {
		get { return instance.state; }
	}
	
	public static LanguageManager Language {
		get { return instance.language; }
	}
	
	public static void CreatePlane(DroneType drone) {
		// Any existing player is destroyed first so only one plane exists. World.CreatePlane
		// returns null for an unknown drone type.
		if (instance.player != null) {
		      GameObject.Destroy(instance.player.gameObject);
		}
		  
		instance.player = instance.world.CreatePlane(drone);
	}
	
	//	ends the mission and triggers menu state
	public static void MissionComplete() {
		instance.missions.EndMission();
		
		instance.state.ChangeState(StateEnum.MenuState);
		
		instance.ads.ShowMissionEndAds();
	}
	
	public static void StartMission() {
		// GameState.EnterState starts the mission and reads its timer, so the mission is loaded
		// before the state changes.
		instance.missions.LoadMission();
		instance.state.ChangeState(StateEnum.GameState);
	}
	
	public static void StartFreeFlight(DroneType aircraft) {
		
		instance.missions.StartFreeFlight(aircraft);
		instance.missions.LoadMission();
		instance.state.ChangeState(StateEnum.GameState);
	}
	
	
	public static void SelectMission(string missionId) {
		instance.missions.SelectMission(missionId);
	}
	
	public static void HardReset() {
		// Time.timeScale is global and persists across scene loads, so unpausing first keeps the
		// reloaded first scene from starting frozen.
		UnpauseGame();
		Application.LoadLevel(0);
	}

	
	public static void PauseGame() {
		// The flag makes repeated pause calls do nothing, so the overlay and ads appear once per
		// pause.
		if (!instance.isPaused) {
			// A time scale of 0 stops FixedUpdate calls, so the per-step checks in GameState and
			// ShotButton halt.
			Time.timeScale = 0f;
			
			instance._isPaused = true;

			// Passes false as the second argument, the flag ChangeScreenCommand fills from
			// hideCurrent, so the game screen stays under the overlay.
			instance.gui.ShowPanel(ScreenType.PauseOverlay, false);
			
			instance.ads.ShowPauseAds();
		}
	}
	
	public static void UnpauseGame() {
		if (instance.isPaused) {
			
			Time.timeScale = 1f;

			instance.gui.HidePanel(ScreenType.PauseOverlay);
			
			instance._isPaused = false;
		}
	}
	
	public bool isPaused {
		get { return _isPaused; }
	}
	
	public static void ReplayMission() {
		StartMission();
	}
	
	public static void ExitMission() {
		Debug.Log("GameRoot > exit mission");
		// Restores time before failing the mission so GameState's timed wait for the mission end
		// can elapse.
		UnpauseGame();
		instance.missions.FailMission( MissionFailReason.UserCancelled );
	}
	
	
	public static SoundManager Music {
		get { return instance.music; }
	}

	public static bool isFreeVersion {
		get { return instance.freeVersion; }
	}
}
