/*
 * On click, pushes a draggable panel by setting its momentum along one axis, then recentres it if
 * the panel has a UICenterOnChild component.
 */
using UnityEngine;

public class ScrollListButtonGeneric : MonoBehaviour {
	
	public UIDraggablePanel draggablePanel;
	public ScrollDirection scrollingDirection;

	// scroll power has to be set in Editor
	public float scrollPower = 1.0f;
	public enum ScrollDirection {
		ScrollUp,
		ScrollDown,
		ScrollLeft,
		ScrollRight
	}
	
	void OnClick() {
		
		Vector3 scrollVector = Vector3.zero;
		// Each direction maps to the opposite vector; for example, ScrollLeft with scrollPower 2
		// gives a momentum of (2, 0, 0).
		switch (scrollingDirection) {
		case ScrollDirection.ScrollDown:
			scrollVector = Vector3.up;
			break;
		case ScrollDirection.ScrollLeft:
			scrollVector = Vector3.right;
			break;
		case ScrollDirection.ScrollRight:
			scrollVector = Vector3.left;
			break;
		case ScrollDirection.ScrollUp:
			scrollVector = Vector3.down;
			break;
		}
		
		draggablePanel.currentMomentum = scrollVector * scrollPower;
		var center = draggablePanel.GetComponent<UICenterOnChild>();
		if (center != null) {
			center.Recenter();
		}
	}

}
