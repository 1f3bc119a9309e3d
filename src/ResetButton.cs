/*
 * On click, unpauses the game and reloads the first scene through GameRoot.HardReset.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour {

	void OnClick() {
		GameRoot.HardReset();
	}
	
}
