/*
 * On click, scrolls the mission list in the chosen direction: ScrollUp passes Vector3.down and
 * ScrollDown passes Vector3.up.
 */
using UnityEngine;

public class ScrollListButton : MonoBehaviour {

	public MissionSelectList missionList;
	
	public enum ScrollDirection {
		ScrollUp,
		ScrollDown
	}
	
	public ScrollDirection scrollingDirection;
	
	void OnClick() {
	
		missionList.ScrollList(scrollingDirection == ScrollDirection.ScrollUp ? Vector3.down : Vector3.up);
	}
}
