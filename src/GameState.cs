/*
 * Runs the in-mission state. Entering starts the mission and enables plane controls, the HUD and
 * the follow camera, and it shows the timer only when the mission has time left. Each physics step
 * checks whether the mission is complete or failed. The first time it is, the camera goes
 * cinematic, the interactive HUD elements are disabled, and after Config.EndGameTimeout seconds
 * GameRoot.MissionComplete ends the mission. Leaving the state hides the HUD and resets the world.
 */
using UnityEngine;
using System.Collections;

public class GameState : StateBase {

	/// <summary>
	/// Makes the end sequence start once per mission even though the completion check repeats every
	/// step.
	/// </summary>
	private bool _processedComplete;
	public GameObject timerGroup;
	public GameObject[] interactiveHudElements;
	
	public override void EnterState() {
		_processedComplete = false;
		GameRoot.Missions.StartMission();
		GameRoot.ActivatePlaneControls(true);
		GameRoot.Gui.ShowPanel( ScreenType.HUD );
		GameRoot.Cameras.SwitchMode( CameraMode.CameraFollow );
		
		if (GameRoot.Missions.timeLeft > 0) {
			timerGroup.SetActive(true);
		}
		else {
			timerGroup.SetActive(false);
		}
		
		GameRoot.Music.PlayMusic( MusicTrack.TitleMusic );
		
		ActivateInteractive(true);
		
		base.EnterState();
	}
	
	void FixedUpdate() {
		if (GameRoot.Missions.isComplete || GameRoot.Missions.isFailed) {
			if (!_processedComplete) {
				_processedComplete = true;
				GameRoot.Cameras.SwitchMode(CameraMode.CameraCinematic);
				StartCoroutine(EndMissionLater());
				ActivateInteractive(false);
			}
		}
	}
	
	IEnumerator EndMissionLater() {
		yield return new WaitForSeconds(Config.EndGameTimeout);
		
		GameRoot.MissionComplete();
	}
	
	
	private void ActivateInteractive(bool activate) {
		foreach (var go in interactiveHudElements) {
			go.SetActive(activate);
		}
	}
	
	public override void LeaveState() {
		GameRoot.ActivatePlaneControls(false);
		GameRoot.Gui.HidePanel(ScreenType.HUD);
		GameRoot.World.Reset();
		
		base.LeaveState();
	}
	
	private void OnApplicationPause( bool paused ) {
		
		// Pauses only when the app is backgrounded while this state is active, so menus are
		// unaffected.
		if (paused && isActive) {
			GameRoot.PauseGame();
		}
		
	}
	
}
