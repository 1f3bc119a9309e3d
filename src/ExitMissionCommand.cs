/*
 * On click, leaves the running mission, which unpauses the game and counts the mission as
 * cancelled by the user.
 */
using UnityEngine;

public class ExitMissionCommand : MonoBehaviour {

	void OnClick() {
		GameRoot.ExitMission();
	}
}
