/*
 * On click, asks the GUI manager to return to the previous panel.
 */
using UnityEngine;

public class BackButtonCommand : MonoBehaviour {

	void OnClick() {
		GameRoot.Gui.ChangePanelBack();
	}

}
