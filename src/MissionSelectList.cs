/*
 * Builds one MissionListItem per mission into a centering grid at Start, locking those past the
 * free count in the free version. It then keeps the up and down arrows in step with the centered
 * item. ScrollList nudges the panel's momentum and recenters.
 */
using UnityEngine;

public class MissionSelectList : MonoBehaviour
{
	public UIGrid missionList;
	public GameObject missionItemPrefab;
	
	public GameObject upArrow;
	public GameObject downArrow;
	
	UICenterOnChild _center;
	UIDraggablePanel _dragger;
	int _totalItems;
	
	// Use this for initialization
	void Start ()
	{
		MissionData[] missionDataArray = GameRoot.Missions.GetMissionList();
		int itemIndex = 0;
		foreach(MissionData mission in missionDataArray) {
			GameObject missionInstance = (GameObject) Instantiate(missionItemPrefab);
			missionInstance.name = "Mission Button #"+itemIndex;
			
			var item = missionInstance.GetComponent<MissionListItem>();
			item.label = mission.name;
			item.missionId = mission.missionId;
			item.index = itemIndex;
			
			// Indices run from 0, so with a free count of 3, items 0 to 2 stay open and items from
			// 3 onward lock.
			if(itemIndex >= Config.FreeMissionCount && GameRoot.isFreeVersion) {
				item.Lock();
			}
			
			missionInstance.transform.parent = missionList.transform;
			
			itemIndex++;
		}
		
		_totalItems = missionDataArray.Length;
		
		missionList.Reposition();
		_center = missionList.GetComponent<UICenterOnChild>();
		_dragger = missionList.GetComponent<UIDraggablePanel>();
		_center.onFinished += OnCenterFinished;
		_center.Recenter();
		
		UpdateButtons();
	}	
	
	public void OnCenterFinished()
	{
		Debug.Log("MissionScroller > selected item " + _center.centeredObject);	
		UpdateButtons();
	}
	
	public void ScrollList(Vector3 direction)
	{
		_dragger.currentMomentum = direction * 0.1f;
		_center.Recenter();
		UpdateButtons();
	}
	
	public void UpdateButtons()
	{
		if(_center.centeredObject == null) {
			return;
		}
		
		var item = _center.centeredObject.GetComponent<MissionListItem>();
		// With 10 items, the up arrow shows from index 2 and the down arrow shows up to index 7.
		upArrow.SetActive(item.index>1);
		downArrow.SetActive(item.index<_totalItems-2);
	}
}
