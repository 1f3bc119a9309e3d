/*
 * On click, shows the configured panel type and hides the current panel unless hideCurrent is
 * cleared.
 */
using UnityEngine;

public class ChangeScreenCommand : MonoBehaviour {
	
	public ScreenType panelType;
	public bool hideCurrent = true;

	void OnClick() {
		GameRoot.Gui.ShowPanel(panelType, hideCurrent);
	}

}
