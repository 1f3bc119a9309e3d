/*
 * Forwards press and release of this widget to the afterburner control, passing true while the
 * widget is held.
 */
using UnityEngine;

public class AfterburnerCommand : MonoBehaviour {

	void OnPress(bool hold) {
		GameRoot.Controls.ActivateAfterburner(hold);
	}

}
