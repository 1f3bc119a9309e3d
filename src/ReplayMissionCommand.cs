using UnityEngine;

public class ReplayMissionCommand : MonoBehaviour {

	void OnClick() {
		// Calls GameRoot.ReplayMission, which currently does nothing.
		GameRoot.ReplayMission();
	}
}
