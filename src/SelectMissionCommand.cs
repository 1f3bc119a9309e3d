/*
 * On click, selects the configured mission id and then opens the briefing panel.
 */
using UnityEngine;

public class SelectMissionCommand : MonoBehaviour {

	public string missionId;
	
	void OnClick() {
		Debug.Log("Select mission \"" + missionId + "\"");
		GameRoot.SelectMission(missionId);
		GameRoot.Gui.ShowPanel(ScreenType.Briefing);
	}
}
