/*
 * On click, hides the panel type set in the inspector.
 */
using UnityEngine;

public class HidePanelCommand : MonoBehaviour {

	public ScreenType panel;

	void OnClick() {
		GameRoot.Gui.HidePanel(this.panel);
	}

}
