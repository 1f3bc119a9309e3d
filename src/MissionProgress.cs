/*
 * Stores one mission's points and completion flag in PlayerPrefs under keys built from its id; for
 * id m1 the keys are m1_playerPoints and m1_completed.
 */
using UnityEngine;


public class MissionProgress {
	
	int playerPoints = 0;
	bool completed = false;
	
	string missionId = string.Empty;
	
	public void SaveToPlayerPrefs() {
		PlayerPrefs.SetInt(missionId + "_playerPoints", playerPoints);
		PlayerPrefs.SetInt(missionId + "_completed", completed ? 1 : 0);
	}
	
	public static MissionProgress LoadFromPlayerPrefs(string missionId) {
		MissionProgress missionProgress = new MissionProgress();
		missionProgress.missionId = missionId;
		// Only the points key is checked; when it is absent, both fields keep their defaults of 0
		// and false.
		if (PlayerPrefs.HasKey(missionId + "_playerPoints")) {
			missionProgress.playerPoints = PlayerPrefs.GetInt(missionId + "_playerPoints");
			missionProgress.completed = PlayerPrefs.GetInt(missionId + "_completed") == 1;
		}
		return missionProgress;
	}
	
}
