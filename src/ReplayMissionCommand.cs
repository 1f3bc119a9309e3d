using UnityEngine;

public class ReplayMissionCommand : MonoBehaviour {

	void OnClick() {
		// Starts the mission that just ended again, with the same drone.
		GameRoot.ReplayMission();
	}
}
