/*
 * On click, opens settings; in overlayMode it passes false as ShowPanel's second argument instead
 * of true.
 */
using UnityEngine;

public class SettingsCommand : MonoBehaviour {

	public bool overlayMode = false;
	
	void OnClick() {
		if (overlayMode) {
			GameRoot.Gui.ShowPanel(ScreenType.Settings, false);
		}
		else {
			GameRoot.Gui.ShowPanel(ScreenType.Settings, true);
		}
	}
}
