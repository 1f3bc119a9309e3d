/*
 * Fills the briefing panel from the selected mission each time the panel is enabled: the name
 * labels, score, description, an optional timer, and one list item per task from
 * GameRoot.Missions. Old task items are cleared first so that repeated openings don't stack them.
 */
using UnityEngine;

public class MissionBriefing : MonoBehaviour
{
	public UILabel aircraftNameLabel;
	public UILabel titleLabel;
	public UILabel timerAmountLabel;
	public UILabel scoreAmountLabel;
	public UILabel descriptionLabel;
	public GameObject timerGroup;
	public UIGrid taskList;
	public GameObject taskItemPrefab;
	
	// Use this for initialization
	void OnEnable ()
	{
		// Destroy only takes effect at the end of the frame, so each child is unparented first to
		// make childCount fall and let the loop end.
		while(taskList.transform.childCount > 0) {
			Transform child = taskList.transform.GetChild(0);
			child.parent = null;
			Destroy(child.gameObject);
		}
		
		MissionBase selectedMission = GameRoot.Missions.selectedMission;
		if(selectedMission == null) {
			return;	
		}
		MissionData missionData = selectedMission.missionData;
		
		aircraftNameLabel.text = GameRoot.Language.GetDroneName(selectedMission.drone);
		titleLabel.text = missionData.name;
		scoreAmountLabel.text = missionData.totalPoints.ToString();
		descriptionLabel.text = missionData.desc;
		
		if(missionData.timer > 0)
		{
			timerGroup.SetActive(true);
			
			// The timer is in seconds and is shown as m:ss; 125 gives 2 minutes and 5 seconds,
			// shown as 2:05.
			int totalSeconds = missionData.timer;
			int minutes = Mathf.FloorToInt(totalSeconds / 60F);
			int seconds = Mathf.FloorToInt(totalSeconds - minutes * 60);
			string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
			
			timerAmountLabel.text = niceTime;			
		}
		else {
			timerGroup.SetActive(false);
		}
		
		TaskData[] missionTasks = GameRoot.Missions.GetTaskList();
		
		int taskIndex =0;
		foreach(TaskData taskData in missionTasks) {
			GameObject taskInstance = (GameObject) Instantiate(taskItemPrefab);
			taskInstance.name = "TaskItem #"+taskIndex;
			
			UILabel taskLabel = taskInstance.GetComponentInChildren<UILabel>();
			if( taskLabel != null) {
				taskLabel.text = taskData.name;
			}				
			
			taskInstance.transform.parent = taskList.transform;
			// Assigning a parent keeps world scale, so local scale is reset to 1 under the grid.
			taskInstance.transform.localScale = new Vector3(1f,1f,1f);
			
			taskIndex++;
		}
		
		taskList.Reposition();
	}
}
