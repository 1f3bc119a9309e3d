/*
 * Persists one operation's completion flag in PlayerPrefs, stored as 1 or 0 under the operation id
 * followed by _completed.
 */
using UnityEngine;


public class OperationProgress {
	
	bool completed = false;
	
	string operationId = string.Empty;
	
	public void SaveToPlayerPrefs() {
		PlayerPrefs.SetInt(operationId + "_completed", completed ? 1 : 0);
	}
	
	public static OperationProgress LoadFromPlayerPrefs(string operationId) {
		OperationProgress operationProgress = new OperationProgress();
		operationProgress.operationId = operationId;
		// With no saved key, the flag stays false.
		if (PlayerPrefs.HasKey(operationId + "_completed")) {
			operationProgress.completed = PlayerPrefs.GetInt(operationId + "_completed") == 1;
		}
		return operationProgress;
	}
	
}
