/*
 * On click, starts the selected mission through GameRoot.StartMission.
 */
using UnityEngine;

public class StartMissionCommand : MonoBehaviour {

	void OnClick() {
		Debug.Log("Start mission now!");
		GameRoot.StartMission();
	}
}
